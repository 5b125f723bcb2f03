using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;// .cs file needs this to run regex
using System.Data;
using System.Threading;
using System.Text;
using System.Security.Cryptography;

namespace Version2_0
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		private void butClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void butMinimize_Click(object sender, System.EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}

		private void butLogon_Click(object sender, System.EventArgs e)
		{
			thePhone.Connect();
		}

		private void timerReconnect_Tick(object sender, System.EventArgs e)
		{
			thePhone.Connect();
		}

		#region Image Loading And Button Event Handling
		private static TristateImage LoadTristateImage(string resourceNameNormal, string resourceNameOver, string resourceNameDown)
		{
			return new TristateImage(LoadImage(resourceNameNormal), 
				LoadImage(resourceNameOver), LoadImage(resourceNameDown));
		}

		public static Image LoadImage(string resourceName)
		{
#if DEBUG
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			Stream input = executingAssembly.GetManifestResourceStream("Version2_0." + resourceName);
#else
			Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream("Version2_0." + resourceName);
#endif
			Image image = Image.FromStream(input);
			input.Close();
			return image;
		}

		private void tristate_MouseEnter(object sender, EventArgs e)
		{
			PictureBox box = (PictureBox)sender;
			TristateImage tristate = (TristateImage)box.Tag;
			box.Image = tristate.Over;
		}

		private void tristate_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox box = (PictureBox)sender;
			TristateImage tristate = (TristateImage)box.Tag;
			box.Image = tristate.Down;
		}

		private void tristate_MouseLeave(object sender, EventArgs e)
		{
			PictureBox box = (PictureBox)sender;
			TristateImage tristate = (TristateImage)box.Tag;
			box.Image = tristate.Normal;
		}

		private void tristate_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox box = (PictureBox)sender;
			TristateImage tristate = (TristateImage)box.Tag;
			box.Image = tristate.Over;
		}
		#endregion

		private void butLogout_Click(object sender, System.EventArgs e)
		{
			if(CurrentPhoneState == PhoneState.Idle)
				thePhone.Logoff();
			else
			{
				if(MessageBox.Show(this, "This action will disconnect you from all current calls. Proceed?", 
				ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
					thePhone.Logoff();
			}
		}
#region ZPhone Event Handling
		private void thePhone_OnConnect()
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.VoidHandler(thePhone_OnConnect));
				return;
			}
			fLogingIn = true;
			timerReconnect.Enabled = false;
			LoginMessage = "Attempting to Login";
			
			thePhone.Logon(txtUsername.Text, txtPassword.Text);
		}

		private void thePhone_OnLogon(string IP)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.SingleStringHandler(thePhone_OnLogon), new Object[] {IP});
				return;
			}

			Taskbar = Entry.UserApplicationRegistryKey.GetValue("Taskbar", Boolean.TrueString).ToString().Equals(Boolean.TrueString);

			cellData1.Clear();
			cellData1.AcceptChanges();
			butLogout.Enabled = true;
			LoginMessage = "Retreiving Contact List";
			thePhone.GetContactList();

			Entry.UserApplicationRegistryKey.SetValue("Auto", chkAutoLogon.Checked);
			Entry.UserApplicationRegistryKey.SetValue("Save", chkSavePassword.Checked);

			if(chkSavePassword.Checked)
			{
				Entry.UserApplicationRegistryKey.SetValue("Username", txtUsername.Text);
				Entry.UserApplicationRegistryKey.SetValue("Password", ProtectPassword(txtPassword.Text));
			}
			else
			{
				Entry.UserApplicationRegistryKey.SetValue("Username", "");
				Entry.UserApplicationRegistryKey.SetValue("Password", "");
			}

					//Modified to Override previous NATIP with provided NATIP
            axH323.NAT_IP = IP;

			ReadData();

			UserState =  ZPhone.Status.Online;
		}

		private void ReadData()
		{
			string path = Application.CommonAppDataPath + '\\' + txtUsername.Text;

			if(File.Exists(path))
			{
				CellData cd = new CellData();
				FileStream fs = new FileStream(path, FileMode.Open);
				try
				{
					cd.ReadXml(fs);
				}
				finally
				{
					fs.Close();
				}
				cellData1.Merge(cd.MissedCalls);
			}
		}

		/// <summary>
		/// The saved password is kept encrypted for the current user. A value saved in plain text
		/// by an earlier version is read as it is.
		/// </summary>
		private static string ProtectPassword(string password)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
		}

		private static string UnprotectPassword(string saved)
		{
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(saved), null, DataProtectionScope.CurrentUser));
			}
			catch(Exception)
			{
				return saved;
			}
		}

		private void thePhone_OnLogout()
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.VoidHandler(thePhone_OnLogout));
				return;
			}
			UserState = ZPhone.Status.Offline;
			CurrentGUIState = State.Login;
			axH323.Hangup();

			LoginMessage = "";
		}

		private void SaveData()
		{
			if(txtUsername.Text != "")
			{
				CellData cd = new CellData();
				cd.Merge(cellData1.MissedCalls);

				Stream fs = new FileStream(Application.CommonAppDataPath + '\\' + txtUsername.Text, FileMode.Create);
				cd.WriteXml(fs);
				fs.Close();
			}
		}

		private void thePhone_OnUnableToConnect()
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.VoidHandler(thePhone_OnUnableToConnect));
				return;
			}
			CurrentGUIState = State.Login;
			UserState =  ZPhone.Status.Offline;
			LoginMessage = "Unable to connect to server";
		}

		private void thePhone_OnConnectionLost()
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.VoidHandler(thePhone_OnConnectionLost));
				return;
			}
			LoginMessage = "Connection to server lost";
			CurrentGUIState = State.Login;
			UserState = ZPhone.Status.Offline;
			timerReconnect.Enabled = true;
		}

		private void thePhone_OnMultipleLogon()
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.VoidHandler(thePhone_OnMultipleLogon));
				return;
			}
			LoginMessage = "Multiple user logons detected";
			CurrentGUIState = State.Login;
			axH323.Hangup();
			UserState = ZPhone.Status.Offline;
		}

		private void thePhone_OnError(ZPhone.ZError ID, string Description)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.ZErrorHandler(thePhone_OnError), new Object[] {ID, Description});
				return;
			}
			switch(ID)
			{
				case ZPhone.ZError.Logon_InvalidUserPass:
					LoginMessage = "Invalid Username/Password";
					break;
				case ZPhone.ZError.GetClientCallID_NoCredit:
					Message = Description;
					break;
				case ZPhone.ZError.AddContactRequest_PCNameDoesntExist:
					MessageBox.Show(this, Description, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				default:
					MessageBox.Show(this, "Error " + ID + ":\n\n" + Description, 
					ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
			}
		}

		private void thePhone_OnXMLException(Exception ex)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.ZExceptionHandler(thePhone_OnXMLException), new Object[] {ex});
				return;
			}
			
			MessageBox.Show(this, "Critical Error: Invalid XML", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Exit();
		}
#endregion
#region Message Response Handling
		private void thePhone_OnGetContactList(CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.CellDataHandler(thePhone_OnGetContactList), new Object[] {d});
				return;
			}

			cellData1.Merge(d.Contacts);
			cellData1.Merge(d.Numbers);
			d.Contacts.AcceptChanges();
			d.Numbers.AcceptChanges();
			LoginMessage = "Retreiving Registered Numbers";
			thePhone.GetSourceNumber();
		}

		private void thePhone_OnGetSourceNumbers(CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.CellDataHandler(thePhone_OnGetSourceNumbers), new Object[] {d});
				return;
			}
			cellData1.Merge(d.Sources);

			LoginMessage = "Retreiving Registered SMS Numbers";
			thePhone.GetRegisteredSMSNumbers();
		}

		private void thePhone_OnGetRegisteredSMSNumbers(CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.CellDataHandler(thePhone_OnGetRegisteredSMSNumbers), new Object[] {d});
				return;
			}
			cellData1.Merge(d.SmsRegNum);

			LoginMessage = "Retreiving BlockedList";
			thePhone.GetBlockedList();
		}

		#region Blocked list Message Handling
		private void thePhone_OnGetBlockedList(CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.CellDataHandler(thePhone_OnGetBlockedList), new Object[] {d});
				return;
			}
			cellData1.Merge(d.BlockedUsers);

			LoginMessage = "Retreiving Last Dialed Numbers";
			thePhone.GetLastDialedNumbers();
		}
		#endregion

		private void thePhone_OnGetLastDialedNumbers(CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.CellDataHandler(thePhone_OnGetLastDialedNumbers), new Object[] {d});
				return;
			}
			cellData1.Merge(d.LastDialed);

			LoginMessage = "Retreiving PINS";
			ZPhone.Message m = thePhone.GetPins();
			m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(logonGetPins_ResponseReceived);
			thePhone.Send(m);
		}

		private void logonGetPins_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.Message.ResponseReceivedHandler(logonGetPins_ResponseReceived), new Object[] {m, result, description, d});
				return;
			}
			cellData1.Merge(d.Pin);
			cellData1.AcceptChanges();
			fLogingIn = false;
			LoginMessage = "Ready";
			CurrentGUIState = State.Phone2Phone;
			WindowMode = Mode.Open;

			Thread t = new Thread(new ThreadStart(GetSMSHistory));
			t.Start();
		}

		/// <summary>
		/// Runs on a worker thread: the controls and the data set are used on the UI thread.
		/// </summary>
		private void GetSMSHistory()
		{
			try
			{
				string username = null, password = null;
				Invoke(new MethodInvoker(delegate { username = txtUsername.Text; password = txtPassword.Text; }));
				CellData sms = IPhone.ListSMSOut(username, password);
				Invoke(new MethodInvoker(delegate
				{
					cellData1.SmsOut.Clear();
					cellData1.Merge(sms.SmsOut);
					cellData1.SmsOut.AcceptChanges();
				}));
			}
			catch(Exception)
			{
				// Nothing is shown once the window is gone.
				if(IsHandleCreated)
					Invoke(new MethodInvoker(delegate { MessageBox.Show(this, "Error contacting server", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }));
			}
		}

		#region Handling Initiate Phone2Phone

		private void butInitiatePhone2Phone_Click(object sender, System.EventArgs e)
		{
			bool found;
			string number = ResolveNumber(txtPhone2PhoneTO.Text, out found);
			
			if(found)
			{
				try
				{
					CellData cd = IPhone.MakeCall(txtUsername.Text, txtPassword.Text, 
						cboPhone2PhoneFrom.Text, number, cboPhone2PhonePIN.SelectedValue.ToString());
					Message = cd.Phone[0].PhoneStatus;
			
					string[] splitted = Regex.Split(cd.Phone[0].PhoneStatus, "(Dual Call Request Successful, Reference Id: )");
					if(splitted.Length == 3)	// no error
					{
						splitted = splitted[2].Split(new Char[] {' '}, 2);
						CellData.CallListRow callRow = cellData1.CallList.NewCallListRow();
						callRow.RecordId = splitted[0];
						callRow.To = txtPhone2PhoneTO.Text;
						DataRowView drv = (DataRowView)cboPhone2PhoneFrom.SelectedItem;
						CellData.SourcesRow r = (CellData.SourcesRow)drv.Row;
						callRow.From = r.Number;
						cellData1.CallList.AddCallListRow(callRow);
						callRow.AcceptChanges();
					}

					for(int i=0; i<cd.Errors.Count; i++)
					{
						MessageBox.Show(this, "Error: " + cd.Errors[i].ID + "\n\n" + cd.Errors[i].Description, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				catch(Exception)
				{
					MessageBox.Show(this, "Error contacting server", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
				Message = "You have entered an invalid number";
		}
		#endregion
		#region Handling SMS
		private void butSMSSend_Click(object sender, System.EventArgs e)
		{
			butSMSSend.Enabled = false;
			Message = "Sending SMS";
			Thread t = new Thread(new ThreadStart(SendSMS));
			t.Start();
		}

		/// <summary>
		/// Runs on a worker thread: the number is resolved and the controls are read on the UI
		/// thread, and every outcome gives the Send button back.
		/// </summary>
		private void SendSMS()
		{
			bool found = false;
			string number = null, username = null, password = null, from = null, pin = null, text = null;
			Invoke(new MethodInvoker(delegate
			{
				number = ResolveNumber(txtSMSTo.Text, out found);
				username = txtUsername.Text; password = txtPassword.Text; from = cboSMSFrom.Text;
				pin = cboSMSPIN.SelectedValue.ToString(); text = txtSMSMsg.Text.Trim();
			}));
			if(!found)
			{
				Invoke(new MethodInvoker(delegate { Message = "You have entered an invalid number"; butSMSSend.Enabled = true; }));
				return;
			}

			try
			{
				CellData cd = IPhone.SendSMS(username, password, from,
					number, pin, text);
				
				this.Invoke(new ZPhone.SingleStringHandler(SendSMS_Completed), new Object[] 
					{(cd.Errors.Count == 0) ? cd.Phone[0].PhoneStatus : cd.Errors[0].Description});
			}
			catch(Exception)
			{
				Invoke(new MethodInvoker(delegate
				{
					butSMSSend.Enabled = true;
					MessageBox.Show(this, "Error contacting server", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}));
			}
		}

		private void SendSMS_Completed(string status)
		{
			Message = status;
			butSMSSend.Enabled = true;

			Thread t = new Thread(new ThreadStart(GetSMSHistory));
			t.Start();
		}

		#endregion

		/// <summary>
		/// Resolve Number
		/// </summary>
		/// <param name="contact">contact could be name_description, name (meaning its default number) or a number</param>
		/// <returns>resolved phone number</returns>
		private string ResolveNumber(string contact, out bool found)
		{
			found = false;
			if(isNumeric(contact))
			{
				found = true;
				return contact;
			}

			string[] splitted = contact.Split(new Char[] {'_'});

			switch(splitted.Length)
			{
				case 1:	// search contact and get default number
					DataView dv = new DataView(cellData1.Contacts);
					dv.RowFilter = string.Format("Name = '{0}'", contact.Replace("'", "''"));
					switch(dv.Count)
					{
						case 0:	// no match
							break;
						case 1:	// found 1
							DataView dv2 = dv[0].CreateChildView("Contacts_Numbers");
							dv2.RowFilter = "DefaultNumber = 1";
							switch(dv2.Count)
							{
								case 0:	// no default number for contact
									return "";
								case 1:	// found default number
									found = true;
									return ((CellData.NumbersRow)dv2[0].Row).Number;
								default: // invalid
									MessageBox.Show(this, string.Format("Multilple default numbers for contact {0} detected", contact), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
									return "";
							}

						default:	// multiple match
							MessageBox.Show(this, "Multilple contacts with name " + contact + " found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
					}
					break;
				case 2:	// contact_description
					CellData.ContactsRow[] crows = (CellData.ContactsRow[])cellData1.Contacts.Select("Name='" + splitted[0].Replace("'", "''") + "'");
					switch(crows.Length)
					{
						case 0:	// no match
							break;
						case 1:	// found 1
							CellData.NumbersRow[] nrows = crows[0].GetNumbersRows();
							for(int i=0; i<nrows.Length; i++)
							{
								if(nrows[i].Description.ToUpper() == splitted[1].ToUpper())
								{
									found = true;
									return nrows[i].Number;
								}
							}
							break;
						default:	// multiple match
							MessageBox.Show(this, "Mutilple contacts with name " + splitted[0] + " found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
					}
					break;
				default:	// invalid
					MessageBox.Show(this, "Invalid contact syntax", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					found = false;
					break;
			
			}
			return "";
		}

		/// <summary>
		/// check if s contains only digits
		/// </summary>
		/// <param name="s">string to be checked</param>
		/// <returns>true if only digits</returns>
		private bool isNumeric(string s)
		{
			for(int i=0; i<s.Length; i++)
			{
				if(s[i] < '0' || s[i] > '9')
					return false;
			}
			return s.Length > 0;
		}

		private void txtSMSMsg_TextChanged(object sender, System.EventArgs e)
		{
			// message size calculation
			SMS_Send.SMS sms = new SMS_Send.SMS(txtSMSMsg.Text);
			lblSMSSize.Text = (sms.PageSize - sms.Pages[sms.Pages.Length-1].Length).ToString() + "/" + sms.Pages.Length.ToString();
			butSMSSend.Enabled = txtSMSMsg.Text.Length > 0 && txtSMSTo.Text != "" && cellData1.SmsRegNum.Count > 0;
		}

		#endregion
//----------------------- PC2Phone stuffs ---------------------------------

		private void butPC2PhoneCall_Click(object sender, System.EventArgs e)
		{			
			bool found;
			string number = ResolveNumber(txtPC2PhoneTo.Text, out found);
			
			if(found)
			{
				CurrentPhoneState = PhoneState.PC2Phone;
				mPC2PhoneNumber = number;	// hold it in a temporary variable
				thePhone.GetClientCallID(cboPC2PhonePIN.SelectedValue.ToString());
				lblKeypadmsg.Visible = true;
				lblShowKeypad.Visible = true;
				keyPad1.Visible = false;
			}
			else
				Message = "You have entered an invalid number";
		}

		private void thePhone_OnGetClientCallID(bool result, string ID)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.GetIDHandler(thePhone_OnGetClientCallID), new Object[] {result, ID});
				return;
			}

			if(result)
			{
				axH323.RemoteHost = PC2PHONE_PREFEX + ID + mPC2PhoneNumber;
				remoteUser = txtPC2PhoneTo.Text;
				axH323.Connect();
			}
			else	// refused: the error itself comes through OnError
				CurrentPhoneState = PhoneState.Idle;
		}

		private void axH323_Connected(object sender, AxVOIPLib._IH323Events_ConnectedEvent e)
		{
			if(InvokeRequired)
			{
				Invoke(new AxVOIPLib._IH323Events_ConnectedEventHandler(axH323_Connected), new Object[] {sender, e});
				return;
			}

			if(CurrentPhoneState == PhoneState.PC2PC_Ringout)
			{
				// send invite user  
				ResolvePCContact(this.txtPC2PCTo.Text, out this.remoteUser);
				ZPhone.Message m = thePhone.InviteUserToConferenceCall(remoteUser, false, false, false, false, false, true);
				m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(InviteUser_ResponseReceived);
				thePhone.Send(m);
			}
		}

		private void axH323_Disconnected(object sender, AxVOIPLib._IH323Events_DisconnectedEvent e)
		{
			if(InvokeRequired)
			{
				Invoke(new AxVOIPLib._IH323Events_DisconnectedEventHandler(axH323_Disconnected), new Object[] {sender, e});
				return;
			}
			cellData1.Conference.Clear();
			cellData1.Conference.AcceptChanges();
			mConferenceMaster = false;
							
			CurrentPhoneState = PhoneState.Idle;
			
			//since conference create will increase the pin usage upon creation
			//need to get the updated pin list once the conference is end
			ZPhone.Message m = thePhone.GetPins();
			m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(getPinMessage_ResponseReceived);
			thePhone.Send(m);
		}

		private void getPinMessage_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.Message.ResponseReceivedHandler(getPinMessage_ResponseReceived), new Object[] {m, result, description, d});
				return;
			}
			//just clear the pin table and update it with the new PIN list from server
			
			cellData1.Pin.Clear();
			cellData1.Merge(d.Pin);
			cellData1.Pin.AcceptChanges();			
		}

		private void axH323_Error(object sender, AxVOIPLib._IH323Events_ErrorEvent e)
		{
			MessageBox.Show(this, "axError " + e.err + " " + e.msg, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void axH323_ReceivedCall(object sender, AxVOIPLib._IH323Events_ReceivedCallEvent e)
		{
		
		}

		private void axH323_RegisteredWithGatekeeper(object sender, System.EventArgs e)
		{
		
		}

		private void axH323_RemoteBusy(object sender, System.EventArgs e)
		{
		
		}

		private void axH323_RemoteRinging(object sender, System.EventArgs e)
		{
		
		}

		private void axH323_RemoteUserInput(object sender, AxVOIPLib._IH323Events_RemoteUserInputEvent e)
		{
		
		}
		public void EnablePCSound()
		{
			if(RxDevice && TxDevice)
			{
				pnlPC2PC.Enabled = true;
				pnlPC2Phone.Enabled = true;
				lblPC2PhoneDesc.Text = "With PC to Phone you are initiating a phone call using VOIP to a standard phone.";
				lblPC2PCDesc.Text = "With PC to PC you are initiating a phone call using VOIP to another user using ZPhone.";
			}
		}

		private void axH323_SoundRxDevice(object sender, AxVOIPLib._IH323Events_SoundRxDeviceEvent e)
		{
			if(InvokeRequired)
			{
				Invoke(new AxVOIPLib._IH323Events_SoundRxDeviceEventHandler(axH323_SoundRxDevice), new Object[] {sender, e});
				return;
			}
			RxDevice= true;
			EnablePCSound();
		}

		private void axH323_SoundTxDevice(object sender, AxVOIPLib._IH323Events_SoundTxDeviceEvent e)
		{
			if(InvokeRequired)
			{
				Invoke(new AxVOIPLib._IH323Events_SoundTxDeviceEventHandler(axH323_SoundTxDevice), new Object[] {sender, e});
				return;
			}
			TxDevice = true;
			EnablePCSound();
		}

		private void butPC2PhoneHangup_Click(object sender, System.EventArgs e)
		{
			axH323.Hangup();
		}

		private void thePhone_OnUnHandledNotification(string pcname)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.SingleStringHandler(thePhone_OnUnHandledNotification), new Object[] {pcname});
				return;
			}
			Message = pcname;
		}

		private void butPC2PC_Call_Click(object sender, System.EventArgs e)
		{
			// resolve name
			if(ResolvePCContact(txtPC2PCTo.Text))
			{
				CurrentPhoneState = PhoneState.PC2PC_Ringout;
				mConferenceMaster = true;
				thePhone.CreateConferenceCall(false, false, false, false, false, false);
			}
			else
				MessageBox.Show(this, string.Format("Contact {0} is not online or does not exist",
					txtPC2PCTo.Text), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void thePhone_OnConferenceCreate(bool result, string ID)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.GetIDHandler(thePhone_OnConferenceCreate), new Object[] {result, ID});
				return;
			}
			if(!result)	// refused: the error itself comes through OnError
			{
				mConferenceMaster = false;
				CurrentPhoneState = PhoneState.Idle;
				return;
			}
			conferenceID = ID;
			this.txtPC2PC_Calling.Text = this.txtPC2PCTo.Text;
			thePhone.JoinConference(conferenceID);
		}

		#region Utility Functions
		/// <summary>
		/// resolve name to pcname
		/// </summary>
		/// <param name="name">to resolve</param>
		/// <param name="PCName">resolved name</param>
		/// <returns>true if online, otherwise false</returns>
		private bool ResolvePCContact(string name, out string PCName)
		{
			for(int i=0; i<cellData1.Contacts.Count; i++)
			{
				if(cellData1.Contacts[i].Name.ToUpper().Equals(name.ToUpper()))
				{
					PCName = cellData1.Contacts[i].PCName;
					return cellData1.Contacts[i].Online;
				}
			}

			PCName = "";
			return false;
		}

		private bool ResolvePCContact(string name)
		{
			string PCName;
			return ResolvePCContact(name, out PCName);
		}

		private void thePhone_OnConferenceRemoteuserJoin(string pcname)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.SingleStringHandler(thePhone_OnConferenceRemoteuserJoin), new Object[] {pcname});
				return;
			}	
			
			int i;

			for(i=0; i<cellData1.Conference.Count; i++)
			{
				if(cellData1.Conference[i].PCName == pcname)
					break;
			}

			if(i == cellData1.Conference.Count)// did not find the user name
			{
				CellData.ConferenceRow crow = cellData1.Conference.NewConferenceRow();
				crow.PCName = pcname;
				crow.ContactName = ResolvePCName(pcname);
				cellData1.Conference.AddConferenceRow(crow);
				crow.AcceptChanges();
			}
			
			if(CurrentPhoneState == PhoneState.PC2PC_Ringout)
			{
				CurrentPhoneState = PhoneState.PC2PC_Normal;
				this.txtPC2PC_TalkingTo.Text = ResolvePCName(pcname);
			}
			else
			if(CurrentPhoneState == PhoneState.PC2PC_Normal)
			{
				CurrentPhoneState = PhoneState.PC2PC_Conference;
			}
		}

		private void thePhone_OnConferenceRemoteuserLeave(string pcname)
		{
			if(InvokeRequired)
			{
				Invoke(new ZPhone.SingleStringHandler(thePhone_OnConferenceRemoteuserLeave), new Object[] {pcname});
				return;
			}
			// is it possible that someone left before anyone is joined?
			for(int i=0; i<cellData1.Conference.Count; i++)
			{
				if(cellData1.Conference[i].PCName == pcname)
				{
					cellData1.Conference[i].Delete();
					cellData1.Conference[i].AcceptChanges();
					if(cellData1.Conference.Count == 0)// stop, no conference participant
						axH323.Hangup();	// hang up
					break;
				}
			}
		}

		private string ResolvePCName(string pcname)
		{
			for(int i=0; i < cellData1.Contacts.Count; i++)
			{
				if(cellData1.Contacts[i].PCName == pcname)
					return cellData1.Contacts[i].Name;
			}
			return pcname;
		}
		#endregion
	}
}
