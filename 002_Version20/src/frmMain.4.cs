/*
 * Runs the main window of the phone client: the load handler wires up the ZPhone connection's
 * events, the cellData1 views and bindings, and the saved login settings, then starts an update
 * check on a background thread. Two state values drive the UI. CurrentPhoneState starts and stops
 * ring sounds in its setter, and Application_Idle recomputes nearly every control's visibility and
 * enabled state from CurrentPhoneState, CurrentGUIState, fLogingIn and the PIN count. Contact
 * presence, call lists and missed calls arrive through phone events and DataTable change events,
 * and are committed with AcceptChanges so that views limited to original rows show them. Option
 * dialogs, tray behaviour, topmost mode and autorun are stored in the registry or applied through
 * Win32 calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.Security.Permissions;
using AxVOIPLib;

namespace Version2_0
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Order matters here: the tabs, phone handlers, view settings and bindings are all set up
		/// before the initial states are assigned and Application_Idle first runs, so the first UI
		/// pass sees a fully wired form.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Names the UI thread so it can be told apart from the update and back-end threads
			// started later.
			System.Threading.Thread.CurrentThread.Name = "Main";
			TabManager theTabManager = new TabManager();
			theTabManager.AddTab(zTabPhone2Phone, pnlPhone2Phone);
			theTabManager.AddTab(zTabPC2Phone, pnlPC2Phone);
			theTabManager.AddTab(zTabPC2PC, pnlPC2PC);
			theTabManager.AddTab(zTabSMS, pnlSMS);
			
			this.Text = ProductName;
			WindowMode = Mode.Closed;

			// Setup the phone
			thePhone = new ZPhone();
			// In alphamode the phone connects on port 1732 instead of ZPhone's default port.
			if (Entry.alphamode == true)
				thePhone.port = 1732;
			
			// Every ZPhone event is subscribed before any connect, so no early notification
			// arrives unhandled.
			thePhone.OnConnect				+= new ZPhone.VoidHandler(thePhone_OnConnect);
			thePhone.OnLogon				+= new ZPhone.SingleStringHandler(thePhone_OnLogon);
			thePhone.OnLogout				+= new ZPhone.VoidHandler(thePhone_OnLogout);
			thePhone.OnUnableToConnect		+= new ZPhone.VoidHandler(thePhone_OnUnableToConnect);
			thePhone.OnConnectionLost		+= new ZPhone.VoidHandler(thePhone_OnConnectionLost);
			thePhone.OnMultipleLogon		+= new ZPhone.VoidHandler(thePhone_OnMultipleLogon);
			thePhone.OnError				+= new ZPhone.ZErrorHandler(thePhone_OnError);
			thePhone.OnXMLException			+= new ZPhone.ZExceptionHandler(thePhone_OnXMLException);
			thePhone.OnGetContactList		+= new ZPhone.CellDataHandler(thePhone_OnGetContactList);
			thePhone.OnGetSourceNumbers		+= new ZPhone.CellDataHandler(thePhone_OnGetSourceNumbers);
			thePhone.OnGetClientCallID		+= new ZPhone.GetIDHandler(thePhone_OnGetClientCallID);
			thePhone.OnUnHandledNotification+= new ZPhone.SingleStringHandler(thePhone_OnUnHandledNotification);
			thePhone.OnConferenceCreate		+= new ZPhone.GetIDHandler(thePhone_OnConferenceCreate);
			thePhone.OnConferenceRemoteuserJoin				+= new ZPhone.SingleStringHandler(thePhone_OnConferenceRemoteuserJoin);
			thePhone.OnConferenceRemoteuserLeave			+= new ZPhone.SingleStringHandler(thePhone_OnConferenceRemoteuserLeave);
			thePhone.OnConferenceReceivedInvite				+= new ZPhone.ConferenceInviteHandler(thePhone_OnConferenceReceivedInvite);
			thePhone.OnJoinedConferenceCall					+= new ZPhone.CellDataHandler(thePhone_OnJoinedConferenceCall);
			thePhone.OnBeginConnect			+= new ZPhone.InitHandler(thePhone_OnBeginConnect);
			thePhone.OnGetRegisteredSMSNumbers				+= new ZPhone.CellDataHandler(thePhone_OnGetRegisteredSMSNumbers);
			thePhone.OnAddContactRequest					+= new ZPhone.DoubleStringHandler(thePhone_OnAddContactRequest);
			thePhone.OnContactAuthorized					+= new ZPhone.SingleStringHandler(thePhone_OnContactAuthorized);
			thePhone.OnInvalidUserPass						+= new ZPhone.VoidHandler(thePhone_OnInvalidUserPass);

			thePhone.OnConferenceRemoteuserRejectInvite		+= new ZPhone.DoubleStringHandler(thePhone_OnConferenceRemoteuserRejectInvite);
			thePhone.OnCancelConferenceCall					+= new ZPhone.SingleStringHandler(thePhone_OnCancelConferenceCall);
			
			thePhone.OnGetBlockedList						+= new ZPhone.CellDataHandler(thePhone_OnGetBlockedList);
			thePhone.OnStateChanged							+= new ZPhone.StateChangedHandler(thePhone_OnStateChanged);
			thePhone.OnGetLastDialedNumbers					+= new ZPhone.CellDataHandler(thePhone_OnGetLastDialedNumbers);
			
			cellData1.DefaultViewManager.DataViewSettings["Numbers"].Sort					= "Description ASC";
			// OriginalRows means the Numbers and Contacts views show rows as they were last
			// accepted, which is why handlers in this file call AcceptChanges after changing rows.
			cellData1.DefaultViewManager.DataViewSettings["Numbers"].RowStateFilter			= DataViewRowState.OriginalRows;

			cellData1.DefaultViewManager.DataViewSettings["Contacts"].Sort					= "Online DESC, Name ASC";
			cellData1.DefaultViewManager.DataViewSettings["Contacts"].RowStateFilter		= DataViewRowState.OriginalRows;

			cellData1.DefaultViewManager.DataViewSettings["MissedCalls"].Sort				= "Time DESC";
			
			// These four handlers drive UI side effects: missed-call controls appear, the
			// disconnect button tracks the call list, and Number edits are validated.
			cellData1.MissedCalls.MissedCallsRowChanged								+= new CellData.MissedCallsRowChangeEventHandler(MissedCalls_MissedCallsRowChanged);
			cellData1.Contacts.DefaultView.ListChanged									+= new ListChangedEventHandler(Contact_View_ListChanged);
			cellData1.CallList.DefaultView.ListChanged									+= new ListChangedEventHandler(CallList_ListChanged);
			cellData1.Numbers.ColumnChanged									+= new DataColumnChangeEventHandler(Numbers_ColumnChanged);
			
			// Setup the logo and its bitmaps.
			frmMain.TristateImage ti = LoadTristateImage("elements.logo.logo.png", "elements.logo.logo_up.png", "elements.logo.logo_up.png");
			// The tristate image is kept in Tag so the logo's other states can be fetched later
			// from the control.
			picLogo.Tag = ti;
			picLogo.Image = ti.Normal;

			// Avatar set.
			imageList1.Images.Add(new Bitmap(this.GetType(), "Icons.Blank.ico"));
			imageList1.Images.Add(new Bitmap(this.GetType(), "Icons.NA.ico"));
			imageList1.Images.Add(new Bitmap(this.GetType(), "elements.avatar.na_white.png"));
			imageList1.Images.Add(new Bitmap(this.GetType(), "elements.avatar.online_white.png"));
			imageList1.Images.Add(new Bitmap(this.GetType(), "elements.avatar.waiting_white.png"));
			
			// Load username and password from the applications registry
			txtUsername.Text		= Entry.UserApplicationRegistryKey.GetValue("Username", "").ToString();
			// The stored password goes through UnprotectPassword before it fills the textbox; a
			// missing value reads as the empty default.
			txtPassword.Text		= UnprotectPassword(Entry.UserApplicationRegistryKey.GetValue("Password", "").ToString());
			// Flags are stored as Boolean strings and count as set only if they equal
			// Boolean.TrueString; anything else, including a missing value, reads as false.
			chkSavePassword.Checked	= (Entry.UserApplicationRegistryKey.GetValue("Save", Boolean.FalseString).ToString().Equals(Boolean.TrueString));
			chkAutoLogon.Checked	= (Entry.UserApplicationRegistryKey.GetValue("Auto", Boolean.FalseString).ToString().Equals(Boolean.TrueString));

			txtPhone2PhoneTO.Text	= "";
			txtPC2PhoneTo.Text		= "";
			txtSMSTo.Text			= "";
			
			// The saved X and Y are cast straight to int, and the current location is the default
			// when no position was stored.
			this.Location			= new Point((int)Entry.UserApplicationRegistryKey.GetValue("X", this.Location.X), (int)Entry.UserApplicationRegistryKey.GetValue("Y", this.Location.Y));
			
			// Add any databindings
			Binding bindPhone2PhoneBalance	= new System.Windows.Forms.Binding("Text", cellData1.Pin, "Balance");
			bindPhone2PhoneBalance.Format	+= new ConvertEventHandler(PC2P_PIN_Balance_binding_Format);
			lblPhone2PhonePINBalance.DataBindings.Add(bindPhone2PhoneBalance);


			Binding bindSMSBalance	= new System.Windows.Forms.Binding("Text", cellData1.Pin, "Balance");
			bindSMSBalance.Format	+= new ConvertEventHandler(PC2P_PIN_Balance_binding_Format);
			lblSMSPINBalance.DataBindings.Add(bindSMSBalance);

			Binding bindPCPhoneBalance	= new System.Windows.Forms.Binding("Text", cellData1.Pin, "Balance");
			bindPCPhoneBalance.Format	+= new ConvertEventHandler(PC2P_PIN_Balance_binding_Format);
			txtPCPhoneBalance.DataBindings.Add(bindPCPhoneBalance);
			
			
			// These assignments run property setters, so CurrentPhoneState = Idle also stops any
			// ring sound.
			CurrentGUIState			= State.Login;
			CurrentPhoneState		= PhoneState.Idle;
			UserState				= ZPhone.Status.Offline;
			

			
			// Called directly with null arguments to apply the initial states to all controls at
			// once.
			Application_Idle(null, null);

			if (Entry.theMixer != null)
			{
				// The microphone starts muted before any call is made.
				Entry.theMixer.MicrophoneMuted = true;
				Entry.theMixer.SelectMicrophone();
			}

			LoginMessage = "Checking for updates";
			// The update check runs on its own thread so the form finishes loading while
			// LoginMessage shows its progress.
			System.Threading.Thread CU = new System.Threading.Thread(new System.Threading.ThreadStart(CheckUpdate));
			CU.Start();
		}
		/// <summary>
		/// Read when the window handle is created, so a saved OnTop setting makes the window
		/// topmost from its first show; later changes go through AlwaysOnTop.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (Entry.UserApplicationRegistryKey.GetValue("OnTop", Boolean.FalseString).ToString().Equals(Boolean.TrueString))
					cp.ExStyle|=Win32.WS_EX_TOPMOST;
				return cp;
			}
		}
		/// <summary>
		/// Each tick flashes the window and swaps the tray icon between blackIcon and sysIcon, so
		/// the icon blinks at the timer interval while a call rings.
		/// </summary>
		private void timerFlashWindow_Tick(object sender, EventArgs e)
		{
			Win32.FlashWindow(Handle, true);
			if (nullIcon == true)
				notifyIconMain.Icon = blackIcon;
			else
				notifyIconMain.Icon = sysIcon;
			nullIcon = !nullIcon;
			
		}
		/// <summary>
		/// Fills the options dialog from the current fields, axH323's NAT settings and the
		/// registry, and writes everything back only if the dialog returns OK.
		/// </summary>
		private void ShowOptions()
		{
			frmOptions f			= new frmOptions(axH323, (CurrentPhoneState == PhoneState.Idle), this);
			f.txtRingin.Text		= mSND_RINGIN;
			f.txtRingout.Text		= mSND_RINGOUT;
			f.txtOnline.Text		= mSND_ONLINE;
			f.txtOffline.Text		= mSND_OFFLINE;
			f.chkShowInTaskbar.Checked = !Taskbar;
			f.chkAlwaysOnTop.Checked= AlwaysOnTop;
			f.chkSplash.Checked		= (Entry.UserApplicationRegistryKey.GetValue("Splash", Boolean.TrueString).ToString().Equals(Boolean.TrueString));
			
			// Setup NAT options
			f.chkNAT.Checked		= axH323.UseNAT;
			f.NAT					= axH323.NAT_IP;
			
			f.chkRingin.Checked		= mSND_RINGIN_ENABLED;
			f.chkRingout.Checked	= mSND_RINGOUT_ENABLED;
			f.chkOnline.Checked		= mSND_ONLINE_ENABLED;
			f.chkOffline.Checked	= mSND_OFFLINE_ENABLED;

			// CreateSubKey opens the Run key for writing, creating it if it does not exist;
			// autorun counts as on whenever a value named ProductName is present.
			RegistryKey rk	= Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

			f.chkAutoRun.Checked		= (rk.GetValue(ProductName) != null);

			if (DialogResult.OK == f.ShowDialog(this))
			{
				mSND_RINGIN = f.txtRingin.Text;
				mSND_RINGOUT= f.txtRingout.Text;
				mSND_ONLINE = f.txtOnline.Text;
				mSND_OFFLINE= f.txtOffline.Text;
				mSND_RINGIN_ENABLED		= f.chkRingin.Checked;
				mSND_RINGOUT_ENABLED	= f.chkRingout.Checked;
				mSND_ONLINE_ENABLED		= f.chkOnline.Checked;
				mSND_OFFLINE_ENABLED	= f.chkOffline.Checked;

				axH323.UseNAT	= f.chkNAT.Checked;
				axH323.NAT_IP	= f.NAT;

				
				AlwaysOnTop		= f.chkAlwaysOnTop.Checked;
				Taskbar			= (!f.chkShowInTaskbar.Checked);
				Entry.UserApplicationRegistryKey.SetValue("Splash", f.chkSplash.Checked);
				
				// Autorun on stores the executable path under ProductName; off deletes that value
				// only if it exists, because DeleteValue throws on a missing name.
				if (f.chkAutoRun.Checked == true)
				{
					rk.SetValue(ProductName, Application.ExecutablePath);
				}
				else
				{
					if (rk.GetValue(ProductName) != null)
						rk.DeleteValue(ProductName);
				}
			}
			// The key is closed and the dialog disposed whether the user chose OK or not.
			rk.Close();
			f.Dispose();
		}
		/// <summary>
		/// Reads true when the form has no owner. Setting it to false assigns a new, never-shown
		/// Form as owner, which keeps the window off the taskbar, and the tray icon is shown in its
		/// place.
		/// </summary>
		private bool Taskbar
		{
			get
			{
				return (Owner == null);
			}
			set
			{
				if (Taskbar != value)
				{
					if (value == true)
					{
						Owner = null;
					}
					else
					{
						Owner = new Form();
					}
					notifyIconMain.Visible = !value;
				}
			}
		}
		/// <summary>
		/// The getter tests bit 0x8 of the window's extended style (GWL_EXSTYLE, -20). The setter
		/// calls SetWindowPos only on a real change, with NOMOVE and NOSIZE so that only the
		/// Z-order changes.
		/// </summary>
		private bool AlwaysOnTop
		{
			get
			{
				int GWL_EXSTYLE = -20;
				long l = Win32.GetWindowLong(Handle, GWL_EXSTYLE);
				return ((l & 0x00000008L) == 0x00000008L);
			}
			set
			{
				if (value != AlwaysOnTop)
				{
					if (value == true)
						Win32.SetWindowPos(Handle, Win32.HWND_TOPMOST, 0, 0, 0, 0, Win32.SWP_NOMOVE | Win32.SWP_NOSIZE);
					else
						Win32.SetWindowPos(Handle, Win32.HWND_NOTOPMOST, 0, 0, 0, 0, Win32.SWP_NOMOVE | Win32.SWP_NOSIZE);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the call list from the server: the table is cleared first, so on a server error
		/// it stays empty and only the first error's description is shown.
		/// </summary>
		private void butRefreshCurrentPhone2PhoneCalls_Click(object sender, System.EventArgs e)
		{
			try
			{
				CellData theAck1CallListCellData = IPhone.ListCalls(txtUsername.Text, txtPassword.Text);

				cellData1.CallList.Clear();
				
				
				if (theAck1CallListCellData.Errors.Count == 0)
				{
					cellData1.Merge(theAck1CallListCellData.CallList);
				}
				else
				{
					Message = theAck1CallListCellData.Errors[0].Description;
				}

				cellData1.CallList.AcceptChanges();
				

			}
			catch (System.Exception)
			{
				MessageBox.Show(this, "Error contacting server", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void butDisconnectPhone2PhoneCalls_Click(object sender, System.EventArgs e)
		{
			// Read in the selected caller id
			try
			{
				// The row reference is taken before Delete, because once deleted the same view
				// index no longer points to it.
				CellData.CallListRow theRow	= (CellData.CallListRow)dvCallList[lstCurrentPhone2PhoneCalls.SelectedIndex].Row;

				CellData disconnect = IPhone.Disconnect(txtUsername.Text, txtPassword.Text, theRow.RecordId );
				if (disconnect.Errors.Count == 0)
				{
					DataRow theDeletedRow	= dvCallList[lstCurrentPhone2PhoneCalls.SelectedIndex].Row;
					dvCallList[lstCurrentPhone2PhoneCalls.SelectedIndex].Delete();
					// Accepting the deleted row removes it from the table entirely instead of
					// leaving it in the Deleted state.
					theDeletedRow.AcceptChanges();
				}
				else
				{
					Message = disconnect.Errors[0].Description;
				}
			}
			catch (System.Exception)
			{
				MessageBox.Show(this, "Error contacting server", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private void CallList_ListChanged(object sender, ListChangedEventArgs e)
		{
			// The disconnect button is enabled only while the call list view has at least one row.
			butDisconnectPhone2PhoneCalls.Enabled = (cellData1.CallList.DefaultView.Count > 0);
		}
		private void MissedCalls_MissedCallsRowChanged(object sender, CellData.MissedCallsRowChangeEvent e)
		{
			// Only added rows reveal the missed-call controls; clearing the table does not hide
			// them again.
			if (e.Action == DataRowAction.Add)
			{
				lblMissedCalls.Visible	= true;
				lstMissedCalls.Visible	= true;
				butClearMissedCalls.Visible	= true;

			}
		}
		
		private void zTabPC2PC_Click(object sender, System.EventArgs e)
		{
			zTabPC2PC.Flash = false;
		}
		
		private void butClearMissedCalls_Click(object sender, System.EventArgs e)
		{	
			cellData1.MissedCalls.Clear();
		}
		
		private void PC2P_PIN_Balance_binding_Format(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			// Prefixes the bound Balance for display, for example 12.5 becomes "US$12.5".
			e.Value = "US$" + e.Value;
		}
		
		
		private void notifyIconMain_Click(object sender, System.EventArgs e)
		{
			WindowState = FormWindowState.Normal;
			Activate();	
		}
		
		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void mnuShow_Click(object sender, System.EventArgs e)
		{
			WindowState = FormWindowState.Normal;
			Activate();
		}
		private void cmNotifyIconMain_Popup(object sender, System.EventArgs e)
		{
			

		}
		private void mnuOptions_Click(object sender, System.EventArgs e)
		{
			WindowState = FormWindowState.Normal;
			ShowOptions();
		}

		private void linkSignup_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Entry.OpenUrl("https://www.signup.example/");
		}
		
		private void butOptions_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens the options menu just below the button, with its left edge aligned to the
			// button's left edge.
			cmOptions.Show(butOptions, new Point(0, butOptions.Height));
		}
		
		private void mnuGeneralOptions_Click(object sender, System.EventArgs e)
		{
			ShowOptions();
		}

		private void mnuSecurityOptions_Click(object sender, System.EventArgs e)
		{
			// Keeps one security window: a new one is created only if none exists or the old one
			// was disposed; otherwise the existing one is brought forward.
			if (frmSecurity == null || frmSecurity.IsDisposed)
			{
				frmSecurity		= new frmBlocked(cellData1, thePhone);
				frmSecurity.Owner			= this;
				frmSecurity.ShowInTaskbar	= false;
				frmSecurity.Show();
			}
			else
			{
				frmSecurity.Activate();
			}
		}
		
		#region Application State management
		/// <summary>
		/// The setter brings the PC2PC tab and the window forward only when the state first changes
		/// to incoming and another window has focus. The sound switch runs on every assignment, so
		/// setting Ringout or Incomming again restarts its looping sound, and any other state stops
		/// playback.
		/// </summary>
		private PhoneState		CurrentPhoneState
		{
			get
			{
				return mCurrentPhoneState;
			}
			set
			{

				if (value != mCurrentPhoneState)
				{
					if (value == PhoneState.PC2PC_Incomming)
					{
						if (Win32.GetForegroundWindow() != this.Handle)
						{
							zTabPC2PC.Selected	= true;
							this.Activate();
						}
					}
				}
				mCurrentPhoneState = value;

				switch (value)
				{
					case PhoneState.PC2PC_Ringout:
					{
						if (mSND_RINGOUT_ENABLED == true)
							WAVSounds.Play(mSND_RINGOUT, WAVSounds.SND_ASYNC | WAVSounds.SND_LOOP);

						break;
					}
					case PhoneState.PC2PC_Incomming:
					{
						if (mSND_RINGIN_ENABLED == true)
							WAVSounds.Play(mSND_RINGIN, WAVSounds.SND_ASYNC | WAVSounds.SND_LOOP);
						break;
					}
					default:
					{
						WAVSounds.StopPlay();
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Recomputes control state from the current values rather than tracking changes. The PC2PC
		/// tab is enabled in every state except PC2Phone; the PC2Phone tab only when Idle or
		/// already in PC2Phone.
		/// </summary>
		private void Application_Idle(object sender, System.EventArgs e)
		{
			// Disable the call tab if we're already doing P2P
			zTabPC2PC.Enabled			= ((CurrentPhoneState == PhoneState.Idle) || (CurrentPhoneState != PhoneState.PC2Phone)); 
			
			// Disable the P2P tab if we're already doing that
			zTabPC2Phone.Enabled		= ((CurrentPhoneState == PhoneState.Idle) || (CurrentPhoneState == PhoneState.PC2Phone)); 


			// Sort out visibility
			txtUsername.Visible			= (CurrentGUIState == State.Login);
			txtPassword.Visible			= (CurrentGUIState == State.Login);
			chkSavePassword.Visible		= (CurrentGUIState == State.Login);
			chkAutoLogon.Visible		= (CurrentGUIState == State.Login);
			butLogon.Visible			= (CurrentGUIState == State.Login);
			linkSignup.Visible			= (CurrentGUIState == State.Login);
			lblSystemMessages.Visible	= (CurrentGUIState == State.Login);

			treeView1.Visible			= (CurrentGUIState != State.Login);
			butAddContact.Visible		= (CurrentGUIState != State.Login);
			butEditContact.Visible		= (CurrentGUIState != State.Login);
			butRemoveContact.Visible	= (CurrentGUIState != State.Login);
			picExpander.Visible			= (CurrentGUIState != State.Login);

			mnuLogout.Enabled			= (CurrentGUIState != State.Login);
			
			// Sort out disabled settings
			txtUsername.Enabled			= !fLogingIn;
			txtPassword.Enabled			= !fLogingIn;
			chkSavePassword.Enabled		= !fLogingIn;
			chkAutoLogon.Enabled		= !fLogingIn;
			// Logon also waits for mInitialized, so it stays disabled until initialization has set
			// that flag, even when no login is in progress.
			butLogon.Enabled			= !fLogingIn && mInitialized;
			linkSignup.Enabled			= !fLogingIn;
			lblSystemMessages.Enabled	= !fLogingIn;

			pnlPC2Phone_Make.Visible	= (CurrentPhoneState != PhoneState.PC2Phone);
			pnlPC2Phone_Talking.Visible	= (CurrentPhoneState == PhoneState.PC2Phone);

			txtPC2PhoneTalkingTo.Text	= remoteUser;

			
			// PC2PC settings.
			butPC2PC_InviteToConference.Enabled	= ((CurrentPhoneState == PhoneState.PC2PC_Conference) && mConferenceMaster && txtPC2PC_InviteToConference.Text != "");
			butPC2PC_CreateConference.Enabled= (mConferenceMaster);															
		
			
			// PC2PC GUI States		
			pnlPC2PC_Make.Visible				= (CurrentPhoneState == PhoneState.Idle);
			pnlPC2PC_Calling.Visible			= (CurrentPhoneState == PhoneState.PC2PC_Ringout);
			pnlPC2PC_Talking.Visible			= (CurrentPhoneState == PhoneState.PC2PC_Normal);
			pnlPC2PC_Incomming.Visible			= (CurrentPhoneState == PhoneState.PC2PC_Incomming);
			pnlPC2PC_Conference.Visible			= (CurrentPhoneState == PhoneState.PC2PC_Conference);

			// The three paid panels are usable only once at least one PIN row has been loaded.
			pnlPhone2Phone.Enabled	= (cellData1.Pin.Count > 0);
			pnlPC2Phone.Enabled		= (cellData1.Pin.Count > 0);
			pnlSMS.Enabled			= (cellData1.Pin.Count > 0);

			// The PC2PC tab flashes for an incoming call only while it is not the selected tab.
			zTabPC2PC.Flash			= ((CurrentPhoneState == PhoneState.PC2PC_Incomming) && (!zTabPC2PC.Selected));
			
			// Sound operations
			timerRinger.Enabled		= (CurrentPhoneState == PhoneState.PC2PC_Incomming);


			// General operations.
			tmrRefreshData.Enabled	= (CurrentGUIState != State.Login);

			// Flash the window if there's an incoming call.
			if (timerFlashWindow.Enabled == true && CurrentPhoneState != PhoneState.PC2PC_Incomming)
			{
				notifyIconMain.Icon = sysIcon;
			}
			timerFlashWindow.Enabled = (CurrentPhoneState == PhoneState.PC2PC_Incomming);

			txtSystemMessages.Text	= Message;
			lblSystemMessages.Text	= LoginMessage;
		}

		private void txtPC2PCTo_TextChanged(object sender, System.EventArgs e)
		{
			butPC2PC_Call.Enabled	= (txtPC2PCTo.Text != "");
		}

		private void keyPad1_OnKeyPressed(char c)
		{
			axH323.UserInput(c.ToString());
		}

		/// <summary>
		/// Presence updates can arrive off the UI thread, so they are re-invoked on it before
		/// touching the data set. Each contact row whose PCName matches gets the new State; the
		/// continue statements go on to the next row.
		/// </summary>
		private void thePhone_OnStateChanged(string pcname, ZPhone.Status state)
		{
			if (InvokeRequired)
			{
				Invoke(new ZPhone.StateChangedHandler(thePhone_OnStateChanged), new object[] {pcname, state});
			}
			else
			{
				int i;
				
				for (i = 0; i < cellData1.Contacts.Count; i++)
				{
					if (cellData1.Contacts[i].PCName == pcname)
					{
						switch (cellData1.Contacts[i].RowState)
						{
							case DataRowState.Deleted:
							{
								// Skip this as it's being deleted.
								continue;
							}
							case DataRowState.Detached:
							case DataRowState.Added:
							{
								cellData1.Contacts[i].State	= (int)state;
								continue;
							}
							// To commit State without committing a pending name edit, the original
							// Name is put back, State is set and accepted, and then the edited
							// Name is set again. For example, Name edited from "A" to "B": the row
							// is accepted as "A" with the new State, then becomes Modified again
							// with only "B" pending, so the original-rows view shows the new
							// presence.
							case DataRowState.Modified:
							{
								string name	= cellData1.Contacts[i].Name;
								cellData1.Contacts[i].Name	= cellData1.Contacts[i]["Name", DataRowVersion.Original].ToString();
								cellData1.Contacts[i].State	= (int)state;
								cellData1.Contacts[i].AcceptChanges();
								cellData1.Contacts[i].Name	= name;
								continue;
							}
							// Unchanged rows are accepted at once so the original-rows view
							// reflects the new State.
							case DataRowState.Unchanged:
							{
								cellData1.Contacts[i].State	= (int)state;
								cellData1.Contacts[i].AcceptChanges();
								continue;
							}
							default:
							{
								continue;
							}
						}
					}
				}
				switch (state)
				{
					case ZPhone.Status.Online:
					{
						// Online and offline sounds play only when no call is in progress, but the
						// status message is always updated.
						if (mSND_ONLINE_ENABLED == true)
						{
							if (CurrentPhoneState == PhoneState.Idle)
								WAVSounds.Play(mSND_ONLINE, WAVSounds.SND_ASYNC);
						}
						Message = string.Format("{0} is online", ResolvePCName(pcname));
						break;
					}
					case ZPhone.Status.Offline:
					{
						if (mSND_OFFLINE_ENABLED == true)
						{
							if (CurrentPhoneState == PhoneState.Idle)
								WAVSounds.Play(mSND_OFFLINE, WAVSounds.SND_ASYNC);
						}

						// A contact going offline is passed to the conference-leave handler, as if
						// they had left any conference.
						thePhone_OnConferenceRemoteuserLeave(pcname);

						Message= string.Format("{0} has gone offline", ResolvePCName(pcname));
						break;
					}
				}
			}
		}

		private void butRechargePC2Phone_Click(object sender, System.EventArgs e)
		{
			// LoadBackEnd runs on a new thread so the UI stays responsive; each recharge button
			// starts its own thread.
			System.Threading.Thread BER = new System.Threading.Thread(new System.Threading.ThreadStart(LoadBackEnd));
			BER.Start();
		}

		private void butRechargePhone2Phone_Click(object sender, System.EventArgs e)
		{
			System.Threading.Thread BER = new System.Threading.Thread(new System.Threading.ThreadStart(LoadBackEnd));
			BER.Start();	
		}

		private void butRechargeSMS_Click(object sender, System.EventArgs e)
		{
			System.Threading.Thread BER = new System.Threading.Thread(new System.Threading.ThreadStart(LoadBackEnd));
			BER.Start();
		}

		
		#endregion

		private void lblShowKeypad_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			lblKeypadmsg.Visible		= false;
			lblShowKeypad.Visible		= false;
			keyPad1.Visible				= true;
		}
		private void Numbers_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Only the Number column is checked. The first failing check sets its error and
			// returns, and a value that passes all checks clears the error with an empty string.
			if (e.Column.ColumnName == "Number")
			{
				if (e.Row[e.Column] == null)
				{
					e.Row.SetColumnError(e.Column, "Number can not be null");
					return;
				}
				if (e.Row[e.Column].ToString() == "")
				{
					e.Row.SetColumnError(e.Column, "Number can not be blank");
					return;
				}
				if (isNumeric(e.Row[e.Column].ToString()) == false)
				{
					e.Row.SetColumnError(e.Column, "Number contains invalid characters");
					return;
				}
				e.Row.SetColumnError(e.Column, "");
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// The version is drawn only on the login screen, as Major.Minor, for example 2 and 0
			// give "2.0".
			if (CurrentGUIState == State.Login)
			{
				Graphics g	= e.Graphics;
				g.DrawString(string.Format("{0}.{1}", Entry.MajorVersion, Entry.MinorVersion), this.Font, Brushes.Black, mVersionPoint);
			}
		}
		private void frmMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Focus moves to txtSecret on any mouse button before a left-button drag is handled.
			txtSecret.Focus();
			if (e.Button == MouseButtons.Left)
			{
				// Let the window be dragged by its client area.
				const int WM_NCLBUTTONDOWN	= 0xA1;
				const int HTCAPTION			= 2;
				// Releasing capture and sending a non-client button-down on the caption makes
				// Windows run its normal window-move loop.
				Win32.ReleaseCapture();
				Win32.SendMessage(Handle, WM_NCLBUTTONDOWN, new IntPtr(HTCAPTION), IntPtr.Zero);
			}
		}

		private void butSMSHistory_Click(object sender, System.EventArgs e)
		{
			// Same single-instance pattern as the security window: reuse the open SMS history
			// window or create a new owned one.
			if (frmSMSHistory == null || frmSMSHistory.IsDisposed)
			{
				frmSMSHistory		= new SMSHistory(cellData1);
				frmSMSHistory.Owner		= this;
				frmSMSHistory.ShowInTaskbar	= false;
				frmSMSHistory.Show();
			}
			else
			{
				frmSMSHistory.Activate();
			}
		}
		

		private void mnuChangeStatusOnline_Click(object sender, System.EventArgs e)
		{
			UserState	= ZPhone.Status.Online;
		}

		private void mnuChangeStatusBusy_Click(object sender, System.EventArgs e)
		{
			UserState	= ZPhone.Status.Busy;
		}

		private void mnuChangeStatusInvisible_Click(object sender, System.EventArgs e)
		{
			UserState	= ZPhone.Status.Invisible;
		}

		private void tmrRefreshData_Tick(object sender, System.EventArgs e)
		{
			// The PIN request is sent asynchronously and handled in
			// getPinMessage_ResponseReceived, while the call list is fetched synchronously. Unlike
			// the refresh button, a failed fetch shows no dialog, so the timer fails silently.
			ZPhone.Message getPIN	= thePhone.GetPins();
			getPIN.ResponseReceived	+= new ZPhone.Message.ResponseReceivedHandler(getPinMessage_ResponseReceived);
			thePhone.Send(getPIN);
			try
			{
				CellData theAck1CallListCellData = IPhone.ListCalls(txtUsername.Text, txtPassword.Text);

				cellData1.CallList.Clear();
				
				
				if (theAck1CallListCellData.Errors.Count == 0)
				{
					cellData1.Merge(theAck1CallListCellData.CallList);
				}
				else
				{
					Message = theAck1CallListCellData.Errors[0].Description;
				}

				cellData1.CallList.AcceptChanges();
			}
			catch (System.Exception)
			{
			}
		}

		private void picLED_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The status menu opens at the click point and only after login.
			if (CurrentGUIState != State.Login)
			{
				contextMenu1.Show(this.picLED, new Point(e.X, e.Y));
				
			}
		}

		private void frmMain_StyleChanged(object sender, System.EventArgs e)
		{
			base.PerformLayout();
		}
	}
}
