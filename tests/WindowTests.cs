/*
 * Drives the main window's menus, dialogs and hidden commands, checking the results in window
 * fields and under RegistryPath. Options and Security open their dialogs by calling the menu click
 * handlers. Options queues its call with BeginInvoke because frmOptions is answered from the test
 * thread. Restart closes and reopens the program to check what survives a start. Opened polls the
 * file named by BROWSER_LOG for pages the window asked to open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static Version2_0.Tests.App;

namespace Version2_0.Tests
{
	/// <summary>Options, security, the window, web pages and the hidden commands.</summary>
	[Collection("app")]
	public class WindowTests
	{
		static frmOptions Options(frmMain f)
		{
			f.BeginInvoke(new MethodInvoker(() => Call(f, "mnuGeneralOptions_Click", null, EventArgs.Empty)));
			return (frmOptions)Window("frmOptions");
		}
		/// <summary>
		/// Opens the program's key, creating it if needed, on every access.
		/// </summary>
		static RegistryKey Key { get { return Registry.CurrentUser.CreateSubKey(RegistryPath); } }

		[Fact]
		public void OptionsRoundTripThroughTheDialog()
		{
			LogOff(Main);
			frmMain f = Main;
			// The current ring-in sound is kept so the second round can put it back.
			string ringin = Ui(f, () => Get<string>(f, "mSND_RINGIN"));
			frmOptions o = Options(f);
			Ui(o, () =>
			{
				Assert.Equal(ringin, o.txtRingin.Text);
				o.txtRingin.Text = "ring.wav"; o.chkRingin.Checked = false;
				o.chkAlwaysOnTop.Checked = true; o.chkShowInTaskbar.Checked = true; o.chkSplash.Checked = true;
			});
			Answer(o, DialogResult.OK);
			Ui(f, () =>
			{
				Assert.True(Get<bool>(f, "AlwaysOnTop"));
				Assert.False(Get<bool>(f, "Taskbar"));
				Assert.True(Get<NotifyIcon>(f, "notifyIconMain").Visible);
				Assert.Equal("ring.wav", Get<string>(f, "mSND_RINGIN"));
				Assert.False(Get<bool>(f, "mSND_RINGIN_ENABLED"));
			});
			// Splash is stored in the registry as the string "True" or "False".
			Assert.Equal("True", Key.GetValue("Splash"));

			o = Options(f);
			Ui(o, () =>
			{
				Assert.True(o.chkAlwaysOnTop.Checked && o.chkShowInTaskbar.Checked && o.chkSplash.Checked && !o.chkRingin.Checked);
				Assert.Equal("ring.wav", o.txtRingin.Text);
				o.txtRingin.Text = ringin; o.chkRingin.Checked = true;
				o.chkAlwaysOnTop.Checked = false; o.chkShowInTaskbar.Checked = false; o.chkSplash.Checked = false;
			});
			Answer(o, DialogResult.OK);
			// After the second round, AlwaysOnTop is false again and Taskbar is true again.
			Ui(f, () => Assert.False(Get<bool>(f, "AlwaysOnTop") || !Get<bool>(f, "Taskbar")));
			Assert.Equal("False", Key.GetValue("Splash"));
		}

		static Form Security(frmMain f)
		{
			Ui(f, () => Call(f, "mnuSecurityOptions_Click", null, EventArgs.Empty));
			return Window("frmBlocked");
		}

		[Fact]
		public void SecurityOptionsBlockAndUnblockOnTheServer()
		{
			frmMain f = LoggedOn("alice", "secret1");
			Form b = Security(f);
			ListBox list = Get<ListBox>(b, "lstBlocked");
			Ui(b, () => { Get<Control>(b, "txtPCName").Text = "CarolPC"; Click(Get<Control>(b, "butBlock")); });
			// Blocking goes through the server, so the list is polled until the entry appears.
			WaitFor(() => list.Items.Count == 1, b);
			Ui(b, b.Close);

			// the server keeps it: the next logon lists it
			LogOff(f);
			Logon(f, "alice", "secret1");
			b = Security(f);
			list = Get<ListBox>(b, "lstBlocked");
			Assert.Equal("CarolPC", Ui(b, () => list.GetItemText(list.Items[0])));
			Ui(b, () => { list.SelectedIndex = 0; Click(Get<Control>(b, "butUnblock")); });
			WaitFor(() => list.Items.Count == 0, b);
			Ui(b, b.Close);
			LogOff(f);
			Logon(f, "alice", "secret1");
			// After unblocking and logging on again, the server sends no blocked users.
			Assert.Equal(0, Ui(f, () => Get<CellData>(f, "cellData1").BlockedUsers.Rows.Count));
			LogOff(f);
		}

		[Fact]
		public void ClosingKeepsMissedCallsAndPositionForTheNextStart()
		{
			frmMain f = LoggedOn("bob", "secret2");
			// AddMissedCall is called directly with a PC name to put one entry in the list.
			Ui(f, () => Call(f, "AddMissedCall", "AlicePC"));
			int missed = Ui(f, () => Get<ListBox>(f, "lstMissedCalls").Items.Count);
			// closed while logged on
			Restart();
			// After the restart, the window's location equals the X and Y values saved in the
			// registry.
			Assert.Equal(new System.Drawing.Point((int)Key.GetValue("X"), (int)Key.GetValue("Y")), Ui(Main, () => Main.Location));
			f = LoggedOn("bob", "secret2");
			// The missed calls are back after the restart and logon.
			Assert.Equal(missed, Ui(f, () => Get<ListBox>(f, "lstMissedCalls").Items.Count));
			LogOff(f);
		}

		[Fact]
		public void ExpanderClosesAndOpensTheContactPane()
		{
			frmMain f = LoggedOn("bob", "secret2");
			Control expander = Get<Control>(f, "picExpander");
			int open = Ui(f, () => f.ClientSize.Width);
			// Pressing picExpander once narrows the window; pressing it again restores the
			// original width.
			Ui(f, () => Call(expander, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
			Assert.True(Ui(f, () => f.ClientSize.Width) < open);
			Assert.True(Ui(f, () => Get<Control>(f, "treeView1").Left) < open - Ui(f, () => f.ClientSize.Width));
			Ui(f, () => Call(expander, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
			Assert.Equal(open, Ui(f, () => f.ClientSize.Width));
			LogOff(f);
		}

		static void Opened(string url)
		{
			// BROWSER_LOG names a file, and it is polled until it exists and contains the expected
			// address.
			string log = Environment.GetEnvironmentVariable("BROWSER_LOG");
			WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(url), null);
		}

		[Fact]
		public void WebPagesOpenInTheBrowser()
		{
			LogOff(Main);
			Click(Main, "picLogo");
			Opened("http://www.portal.example/");
			Ui(Main, () => Call(Main, "linkSignup_LinkClicked", null, null));
			Opened("https://www.signup.example/");
			frmMain f = LoggedOn("alice", "secret1");
			Click(f, "picLogo");
			// Once logged on, the logo opens the portal's login page with the username and
			// password in the query.
			Opened("https://www.portal.example/login_admin.php?login=1&username=alice&password=secret1");
			LogOff(f);
		}

		[Fact]
		public void HiddenCommands()
		{
			LogOff(Main);
			frmMain f = Main;
			SetText(f, "txtSecret", "IDKFA");
			Form debug = Window("frmDebug");
			Logon(f, "alice", "secret1");
			// Opening frmDebug lets the following logon's traffic be checked for the phonebook
			// request and the LOGIN element.
			WaitFor(() => Get<Control>(debug, "txtLog").Text.Contains("function=getPhonebook") && Get<Control>(debug, "txtLog").Text.Contains("<Name>LOGIN</Name>"), debug);
			Ui(debug, debug.Close);
			// The command's text is cleared from txtSecret once it has run.
			Assert.Equal("", Text(f, "txtSecret"));

			SetText(f, "txtSecret", "CODEC");
			Form codecs = Window("frmCodecs");
			Ui(codecs, codecs.Close);
			SetText(f, "txtSecret", "CHAT");
			Form chat = Window("Chat");
			Ui(chat, chat.Close);
			SetText(f, "txtSecret", "SHOWMETHEPIZZA");
			Opened("http://www.dominos.com.au/");

			// TEST toggles the taskbar button; the recreated window keeps running, its handlers subscribed once
			bool taskbar = Ui(f, () => f.ShowInTaskbar);
			ZPhone phone = Ui(f, () => Get<ZPhone>(f, "thePhone"));
			SetText(f, "txtSecret", "TEST");
			// Toggling ShowInTaskbar recreates the window's handle, so the wait also requires the
			// handle to exist again.
			WaitFor(() => f.ShowInTaskbar != taskbar && f.IsHandleCreated, f);
			Assert.Same(phone, Ui(f, () => Get<ZPhone>(f, "thePhone")));
			// Get reads the event's backing delegate, which must still have a single subscriber
			// after the handle was recreated.
			Assert.Single(Get<Delegate>(phone, "OnStateChanged").GetInvocationList());
			SetText(f, "txtSecret", "TEST");
			WaitFor(() => f.ShowInTaskbar == taskbar && f.IsHandleCreated, f);
			Assert.True(phone.IsConnected);
			Assert.Equal("Phone2Phone", State(f));
			LogOff(f);
		}

		[Fact]
		public void SavedAutoLogonLogsOnAtStart()
		{
			LogOff(Main);
			Click(Main, "chkAutoLogon");
			// Checking auto logon also checks save password.
			Assert.True(Ui(Main, () => ((ZCheckBox)Get<Control>(Main, "chkSavePassword")).Checked));
			Logon(Main, "carol", "secret3");
			// the saved password is not kept as it was typed
			Assert.DoesNotContain("secret3", Key.GetValue("Password").ToString());
			Assert.NotEqual("", Key.GetValue("Password"));
			Restart();
			// The finally sets Auto back to False so later restarts do not log on by themselves.
			try { WaitFor(() => State(Main) == "Phone2Phone", null); }
			finally { Key.SetValue("Auto", "False"); }
			Assert.True(Ui(Main, () => Get<Control>(Main, "chkAutoLogon") is ZCheckBox c && c.Checked));
			Ui(Main, () => { ((ZCheckBox)Get<Control>(Main, "chkAutoLogon")).Checked = false; });
			LogOff(Main);
		}
	}
}
