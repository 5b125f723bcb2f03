/*
 * Holds the main form's fields and its start-up, shutdown and window-width logic. The constructor
 * builds the H.323 control in code, hooks its events and the idle handler, and loads images, icons
 * and sound settings from the user's registry key. Dispose unhooks the idle handler. Closing logs
 * off, hangs up, folds the window and writes the settings back. WindowMode moves every control and
 * the window itself so the window folds down to the part from picExpander onwards, with mShift
 * holding the current offset. CheckUpdate runs a version check and then, on the UI thread, marks
 * the form initialized.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Version2_0.Components;

namespace Version2_0
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		// Controls built by InitializeComponent.
		private IContainer components;
		private ImageList imageList1;
		private Timer timerReconnect;
		private PictureBox picLED;
		private ContextMenu contextMenu1;
		private MenuItem mnuChangeStatusOnline;
		private MenuItem mnuChangeStatusBusy;
		private MenuItem mnuChangeStatusInvisible;
		private Panel pnlPhone2Phone;
		private ZButton butDisconnectPhone2PhoneCalls;
		private ListBox lstCurrentPhone2PhoneCalls;
		private CellData cellData1;
		private ZButton butRefreshCurrentPhone2PhoneCalls;
		private ZButton butInitiatePhone2Phone;
		private Label label100;
		private Label label3;
		private Label label2;
		private Label label1;
		private ComboBox cboPhone2PhonePIN;
		private ComboBox cboPhone2PhoneFrom;
		private ZTextBox txtPhone2PhoneTO;
		private Label lblPhone2PhonePINBalance;
		private ZLatch butRechargePhone2Phone;
		private Panel pnlPC2Phone;
		private Label lblPC2PhoneDesc;
		private Label label10;
		private Panel pnlPC2Phone_Make;
		private Label label9;
		private ComboBox cboPC2PhonePIN;
		private Label txtPCPhoneBalance;
		private ZLatch butRechargePC2Phone;
		private ZButton butPC2PhoneCall;
		private ZTextBox txtPC2PhoneTo;
		private Panel pnlPC2Phone_Talking;
		private LinkLabel lblShowKeypad;
		private Label lblKeypadmsg;
		private KeyPad keyPad1;
		private ZButton zButton1;
		private ZButton zButton2;
		private ZButton zButton3;
		private ZButton zButton4;
		private ZButton zButton5;
		private ZButton zButton6;
		private ZButton zButton7;
		private ZButton zButton8;
		private ZButton zButton9;
		private ZButton zButton10;
		private ZButton zButton11;
		private ZButton zButton12;
		private ZButton zButton13;
		private ZButton zButton14;
		private ZButton zButton15;
		private ZButton zButton16;
		private ZButton zButton17;
		private ZButton zButton18;
		private ZButton zButton19;
		private ZButton zButton20;
		private ZButton zButton21;
		private ZButton zButton22;
		private ZButton zButton23;
		private ZButton zButton24;
		private ZButton butPC2PhoneHangup;
		private ZTextBox txtPC2PhoneTalkingTo;
		private Panel pnlPC2PC;
		private Label lblPC2PCDesc;
		private Label label12;
		private Panel pnlPC2PC_Make;
		private ZButton butClearMissedCalls;
		private Label lblMissedCalls;
		private ListBox lstMissedCalls;
		private DataView dataView1;
		private ZButton butPC2PC_Call;
		private ZTextBox txtPC2PCTo;
		private Panel pnlPC2PC_Conference;
		private ListBox lstConference;
		private Panel panel3;
		private ZButton butPC2PC_LeaveConference;
		private Panel panel2;
		private ZLatch butPC2PC_InviteToConference;
		private ZTextBox txtPC2PC_InviteToConference;
		private Panel pnlPC2PC_Calling;
		private ZButton butPC2PC_Cancel;
		private ZTextBox txtPC2PC_Calling;
		private Panel pnlPC2PC_Talking;
		private ZButton butPC2PC_CreateConference;
		private ZButton butPC2PC_Hangup;
		private ZTextBox txtPC2PC_TalkingTo;
		private Panel pnlPC2PC_Incomming;
		private ZButton butPC2PC_Answer;
		private ZButton butPC2PC_DontAnswer;
		private ZTextBox txtPC2PC_Incomming;
		private Panel pnlSMS;
		private ZButton butSMSHistory;
		private ComboBox cboSMSFrom;
		private ZButton butSMSSend;
		private Label label7;
		private Label label8;
		private TextBox txtSMSMsg;
		private ComboBox cboSMSPIN;
		private Label label5;
		private Label label6;
		private ZTextBox txtSMSTo;
		private ZLatch butRechargeSMS;
		private Label lblSMSPINBalance;
		private Label lblSMSSize;
		private Timer timerRinger;
		private PictureBox pictureBox1;
		private Label label4;
		private TextBox txtSecret;
		private PictureBox picLogo;
		private Timer timerFlashWindow;
		private ZLatch butOptions;
		private ZLatch butLogout;
		private ZTab zTabPhone2Phone;
		private ZTab zTabPC2Phone;
		private ZTab zTabPC2PC;
		private ZTab zTabSMS;
		private ZNavButton butAddContact;
		private ZNavButton butEditContact;
		private ZNavButton butRemoveContact;
		private ZNavButton zNavButton1;
		private ZNavButton zNavButton2;
		private NotifyIcon notifyIconMain;
		private ContextMenu cmNotifyIconMain;
		private MenuItem mnuShow;
		private MenuItem menuItem8;
		private MenuItem mnuOptions;
		private MenuItem mnuLogout;
		private MenuItem menuItem7;
		private MenuItem mnuQuit;
		private ContextMenu cmOptions;
		private MenuItem mnuGeneralOptions;
		private MenuItem mnuSecurityOptions;
		private ZTextBox txtPassword;
		private ZTextBox txtUsername;
		private LinkLabel linkSignup;
		private ZButton butLogon;
		private ZCheckBox chkSavePassword;
		private Label lblSystemMessages;
		private ZCheckBox chkAutoLogon;
		private ZTextBox txtSystemMessages;
		private TreeView treeView1;
		private Timer tmrRefreshData;
		private PictureBox picExpander;
		private DataView dvCallList;

		private AxVOIPLib.AxH323 axH323;
		private ZPhone thePhone;
		private bool fLogingIn, mInitialized, mClosing, mConferenceMaster, RxDevice, TxDevice, nullIcon;
		private ArrayList editDialogs = new ArrayList();
		private Hashtable Messages = new Hashtable();
		private Hashtable mContactViews = new Hashtable();
		private Form frmSecurity, frmSMSHistory;
		private frmDebug xmlDebug;
		private ZPhone.SingleStringHandler debug_sendMsg, debug_receiveMsg;
		private string remoteUser = "", conferenceID, mPC2PhoneNumber;
		private PhoneState mCurrentPhoneState;
		private State mCurrentState, mPreviousState;
		private ZPhone.Status mUserState;
		private PointF mVersionPoint;
		private SizeF mVersionSize;
		private Image imgLED_Offline, imgLED_Online, imgLED_Busy;
		private Icon sysIcon, blackIcon;
		private string mSND_RINGIN, mSND_RINGOUT, mSND_ONLINE, mSND_OFFLINE;
		private bool mSND_RINGIN_ENABLED, mSND_RINGOUT_ENABLED, mSND_ONLINE_ENABLED, mSND_OFFLINE_ENABLED;

		// Shown by Application_Idle on the login screen and the main screen (never null: Mono's
		// TextBox repaints on every set of null, and the idle handler sets it each time).
		private string LoginMessage { get; set; } = "";
		private string Message { get; set; } = "";

		// How far the controls are shifted left while the window is closed.
		private int mShift;

		public frmMain()
		{
			// Runs first because the code below uses cellData1, notifyIconMain, picExpander and
			// lstConference, which are created there.
			InitializeComponent();

			axH323 = new AxVOIPLib.AxH323();
			// Sized 1 by 1 and added to Controls, so the form hosts the control without giving it
			// visible room.
			axH323.Size = new Size(1, 1);
			axH323.Connected += new AxVOIPLib._IH323Events_ConnectedEventHandler(axH323_Connected);
			axH323.Disconnected += new AxVOIPLib._IH323Events_DisconnectedEventHandler(axH323_Disconnected);
			axH323.Error += new AxVOIPLib._IH323Events_ErrorEventHandler(axH323_Error);
			axH323.ReceivedCall += new AxVOIPLib._IH323Events_ReceivedCallEventHandler(axH323_ReceivedCall);
			axH323.RegisteredWithGatekeeper += new EventHandler(axH323_RegisteredWithGatekeeper);
			axH323.RemoteBusy += new EventHandler(axH323_RemoteBusy);
			axH323.RemoteRinging += new EventHandler(axH323_RemoteRinging);
			axH323.RemoteUserInput += new AxVOIPLib._IH323Events_RemoteUserInputEventHandler(axH323_RemoteUserInput);
			axH323.SoundRxDevice += new AxVOIPLib._IH323Events_SoundRxDeviceEventHandler(axH323_SoundRxDevice);
			axH323.SoundTxDevice += new AxVOIPLib._IH323Events_SoundTxDeviceEventHandler(axH323_SoundTxDevice);
			Controls.Add(axH323);

			Application.Idle += new EventHandler(Application_Idle);
			lstConference.DataSource = cellData1.Conference;
			// Called with nulls to give picExpander its resting colour before any mouse event
			// arrives.
			picExpander_MouseLeave(null, null);

			// The version sits in the bottom left corner of the login screen (closed window).
			using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
				mVersionSize = g.MeasureString(string.Format("{0}.{1}", Entry.MajorVersion, Entry.MinorVersion), Font);
			// With a client height of 300 and text 13 high, the version is placed at (8, 279),
			// which is 8 pixels in from the left and from the bottom.
			mVersionPoint = new PointF(8, ClientSize.Height - mVersionSize.Height - 8);

			imgLED_Offline = LoadImage("elements.avatar.na_white.png");
			imgLED_Online = LoadImage("elements.avatar.online_white.png");
			imgLED_Busy = LoadImage("elements.avatar.waiting_white.png");
			sysIcon = notifyIconMain.Icon;
			blackIcon = new Icon(typeof(frmMain), "Icons.Blank.ico");

			RegistryKey k = Entry.UserApplicationRegistryKey;
			string snd = Application.StartupPath + "\\Sounds\\";
			// Each sound path defaults to a file in the Sounds folder beside the executable. The
			// enabled flags default to true and are read by comparing their string form with
			// Boolean.TrueString.
			mSND_RINGIN = k.GetValue("Ringin", snd + "ringin.wav").ToString();
			mSND_RINGOUT = k.GetValue("Ringout", snd + "ringout.wav").ToString();
			mSND_ONLINE = k.GetValue("Online", snd + "online.wav").ToString();
			mSND_OFFLINE = k.GetValue("Offline", snd + "offline.wav").ToString();
			mSND_RINGIN_ENABLED = k.GetValue("RinginEnabled", true).ToString() == Boolean.TrueString;
			mSND_RINGOUT_ENABLED = k.GetValue("RingoutEnabled", true).ToString() == Boolean.TrueString;
			mSND_ONLINE_ENABLED = k.GetValue("OnlineEnabled", true).ToString() == Boolean.TrueString;
			mSND_OFFLINE_ENABLED = k.GetValue("OfflineEnabled", true).ToString() == Boolean.TrueString;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Application.Idle is static, so unhooking is what stops it from holding the
				// disposed form and calling into it.
				Application.Idle -= new EventHandler(Application_Idle);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Closed shows only the part from picExpander on (login or contacts), Open the whole width;
		/// the controls shift and the window moves so that part stays where it is on the screen.
		/// </summary>
		private Mode WindowMode
		{
			set
			{
				// Say picExpander.Left is 300 and mShift is 0. Closed gives dx = -300 and mShift
				// becomes 300. Every control moves 300 to the left, the window moves 300 to the
				// right and shrinks by 300, so picExpander keeps its place on the screen. Open
				// then gives dx = 300, which undoes all of this and returns mShift to 0.
				int dx = (value == Mode.Closed) ? -picExpander.Left : mShift;
				// Asking for the mode the window is already in gives dx 0, because picExpander is
				// already at 0 when closed and mShift is 0 when open, so nothing moves.
				if (dx == 0)
					return;
				mShift -= dx;
				// Suspended so that docking and anchoring do not react to each single control move
				// and to the resize part-way through.
				SuspendLayout();
				foreach (Control c in Controls)
					c.Left += dx;
				Left -= dx;
				ClientSize = new Size(ClientSize.Width + dx, ClientSize.Height);
				ResumeLayout();
			}
		}

		/// <summary>
		/// Checks the saved username and password with IPhone and sets a message if any returned
		/// error has the IncorrectVersion ID. Any exception leaves the message empty. The results
		/// are posted with BeginInvoke, so form state is only touched on the form's own thread.
		/// </summary>
		private void CheckUpdate()
		{
			string msg = "";
			try
			{
				CellData d = IPhone.GetDetails(Entry.UserApplicationRegistryKey.GetValue("Username", "").ToString(), UnprotectPassword(Entry.UserApplicationRegistryKey.GetValue("Password", "").ToString()));
				// Every error is scanned and the message is set if any of them matches; other
				// error IDs are ignored.
				for (int i = 0; i < d.Errors.Count; i++)
					if (d.Errors[i].ID == IPhone.IncorrectVersion)
						msg = "A newer version is needed, please download it";
			}
			catch (Exception)
			{
			}
			// BeginInvoke throws when the form has no handle or is already gone. That exception is
			// swallowed, and in that case this method never sets mInitialized.
			try
			{
				// Logon is enabled whatever the answer; auto logon as the Logon button does.
				BeginInvoke(new MethodInvoker(delegate
				{
					LoginMessage = msg;
					mInitialized = true;
					// Auto logon calls the Logon click handler with null arguments, so that
					// handler must not rely on its sender or its event args.
					if (Entry.UserApplicationRegistryKey.GetValue("Auto", Boolean.FalseString).ToString().Equals(Boolean.TrueString))
						butLogon_Click(null, null);
				}));
			}
			catch (Exception)
			{
			}
		}

		// Mono raises Load again when the window is recreated (ShowInTaskbar); Windows raises it once.
		// Mono also reselects, at each new handle of the tree, a node selected before it had one, even
		// a node since removed; the tree gets its handle here, so none is kept.
		private bool mLoaded;
		protected override void OnLoad(EventArgs e)
		{
			if (mLoaded)
				return;
			mLoaded = true;
			IntPtr tree = treeView1.Handle;
			// base.OnLoad raises the Load event, so Load handlers run only on the first call.
			base.OnLoad(e);
		}

		private void frmMain_Closing(object sender, CancelEventArgs e)
		{
			// The window is going: its log off must not be invoked into it once it has closed.
			if (thePhone != null && thePhone.IsConnected)
			{
				thePhone.OnLogout -= new ZPhone.VoidHandler(thePhone_OnLogout);
				thePhone.OnConnectionLost -= new ZPhone.VoidHandler(thePhone_OnConnectionLost);
				thePhone.Logoff();
			}
			// Hangup runs whether or not the phone was connected.
			axH323.Hangup();

			// The position is kept for the closed window, as the next start shows it.
			WindowMode = Mode.Closed;
			RegistryKey k = Entry.UserApplicationRegistryKey;
			// A minimized or maximized window's Location is not its normal place, so the position
			// is saved only for a normal window.
			if (WindowState == FormWindowState.Normal)
			{
				k.SetValue("X", Location.X);
				k.SetValue("Y", Location.Y);
			}
			k.SetValue("OnTop", AlwaysOnTop.ToString());
			k.SetValue("Taskbar", Taskbar.ToString());
			k.SetValue("Ringin", mSND_RINGIN);
			k.SetValue("Ringout", mSND_RINGOUT);
			k.SetValue("Online", mSND_ONLINE);
			k.SetValue("Offline", mSND_OFFLINE);
			// SetValue stores a bool as the string True or False, which is the form the
			// constructor's TrueString comparison expects.
			k.SetValue("RinginEnabled", mSND_RINGIN_ENABLED);
			k.SetValue("RingoutEnabled", mSND_RINGOUT_ENABLED);
			k.SetValue("OnlineEnabled", mSND_ONLINE_ENABLED);
			k.SetValue("OfflineEnabled", mSND_OFFLINE_ENABLED);
			SaveData();
			// Hiding the tray icon keeps it from lingering in the notification area after the
			// program exits.
			notifyIconMain.Visible = false;
		}

		private void picExpander_MouseEnter(object sender, EventArgs e)
		{
			picExpander.BackColor = SystemColors.Highlight;
			picExpander.Cursor = Cursors.Hand;
		}

		private void picExpander_MouseLeave(object sender, EventArgs e)
		{
			picExpander.BackColor = SystemColors.ControlDark;
		}

		private void picExpander_MouseDown(object sender, MouseEventArgs e)
		{
			// mShift is nonzero only while the window is folded, so each click toggles between the
			// two modes.
			WindowMode = (mShift != 0) ? Mode.Open : Mode.Closed;
		}
	}
}
