/*
 * Logs the main window on and off against the server, checking the contact tree, login messages,
 * presence icons and contact editing. Tree reads the tree view's top nodes on the window's thread
 * as "Name:ImageIndex" strings, so one array comparison checks both order and icon. Extra ZPhone
 * clients logged on as bob or carol change presence, cause the multiple-logon message or send a
 * contact request. The tests that stop Server start it again before they finish.
 */
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Version2_0.Tests.App;

namespace Version2_0.Tests
{
	/// <summary>Log on and off, contacts and presence against the phone server stand-in.</summary>
	[Collection("app")]
	public class LogonTests
	{
		/// <summary>
		/// Must run on the window's thread, so callers wrap it in Ui. First throws if no top node
		/// has that name.
		/// </summary>
		static void Select(frmMain f, string name)
		{
			TreeView t = Get<TreeView>(f, "treeView1");
			t.SelectedNode = t.Nodes.Cast<TreeNode>().First(n => n.Text == name);
		}

		static string[] Tree(frmMain f)
		{
			return Ui(f, () => Get<TreeView>(f, "treeView1").Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex).ToArray());
		}

		[Fact]
		public void LogonFillsTheContactTreeAndLogoffReturnsToLogin()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			WaitFor(() => Get<Control>(f, "treeView1").Visible, f);
			// Abe has no PC name (icon 1), Bob is offline (icon 2); both offline, so by name
			WaitFor(() => Tree(f).Length == 2, null);
			Assert.Equal(new[] { "Abe:1", "Bob:2" }, Tree(f));
			Assert.Equal(2, Ui(f, () => Get<CellData>(f, "cellData1").Sources.Count));
			Assert.Equal("Ready", Ui(f, () => Get<string>(f, "LoginMessage")));
			Click(f, "butLogout");
			WaitFor(() => State(f) == "Login", null);
			WaitFor(() => Get<Control>(f, "txtUsername").Visible, f);
			// a log off is no lost connection: no message, no reconnect
			Assert.Equal("", Ui(f, () => Get<string>(f, "LoginMessage")));
			Assert.False(Ui(f, () => Get<System.Windows.Forms.Timer>(f, "timerReconnect").Enabled));
		}

		[Fact]
		public void LogonFailuresShowTheirMessages()
		{
			// The window is logged off first so the login fields are in use whatever the previous
			// test left behind.
			LogOff(Main);
			frmMain f = Main;
			SetText(f, "txtUsername", "alice");
			SetText(f, "txtPassword", "wrong");
			Click(f, "butLogon");
			WaitFor(() => Get<string>(f, "LoginMessage") == "Invalid Username/Password", f);
			Assert.Equal("Login", State(f));

			// The server is stopped only for the second attempt, and the finally starts it again
			// even if the wait fails.
			Server.Stop();
			try
			{
				SetText(f, "txtPassword", "secret1");
				Click(f, "butLogon");
				WaitFor(() => Get<string>(f, "LoginMessage") == "Unable to connect to server", f);
			}
			finally { Server.Start(); }
			LogOff(f);
		}

		[Fact]
		public void LogonElsewhereAndLostConnection()
		{
			frmMain f = LoggedOn("carol", "secret3");
			// A second session for the same account makes the window report the multiple logon and
			// fall back to Login.
			ZPhone other = Client("carol", "secret3");
			WaitFor(() => Get<string>(f, "LoginMessage") == "Multiple user logons detected", f);
			Assert.Equal("Login", State(f));
			// The other session is closed so the window's next logon is the only one for carol.
			other.Logoff();

			Logon(f, "carol", "secret3");
			// Stopping the server after a good logon is the lost-connection case, unlike the
			// refused connection above.
			Server.Stop();
			WaitFor(() => Get<string>(f, "LoginMessage") == "Connection to server lost", f);
			Assert.False(Ui(f, () => Get<ZPhone>(f, "thePhone").IsConnected));
			Assert.True(Ui(f, () => Get<System.Windows.Forms.Timer>(f, "timerReconnect").Enabled));
			Server.Start();
			// the reconnect timer logs on again
			WaitFor(() => State(f) == "Phone2Phone", null, 20000);
			LogOff(f);
		}

		[Fact]
		public void PresenceChangesReIconAndResortTheTree()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			WaitFor(() => Tree(f).Length == 2, null);
			ZPhone bob = Client("bob", "secret2");
			// Bob online sorts first with icon 3, and busy gives icon 4. Invisible looks offline:
			// icon 2, and back after Abe by name.
			WaitFor(() => Tree(f)[0] == "Bob:3", null);
			Assert.Equal("Bob is online", Ui(f, () => Get<string>(f, "Message")));
			bob.SetStatus(ZPhone.Status.Busy);
			WaitFor(() => Tree(f)[0] == "Bob:4", null);
			bob.SetStatus(ZPhone.Status.Invisible);
			WaitFor(() => Tree(f)[1] == "Bob:2", null);
			Assert.Equal("Bob has gone offline", Ui(f, () => Get<string>(f, "Message")));
			bob.Logoff();

			// own status from the LED menu reaches the server: bob sees alice busy
			bob = Client("bob", "secret2");
			ZPhone.Status seen = ZPhone.Status.Offline;
			// seen starts at Offline so the wait below passes only once Busy arrives.
			bob.OnStateChanged += (pc, st) => seen = st;
			Ui(f, () => Call(f, "mnuChangeStatusBusy_Click", null, System.EventArgs.Empty));
			WaitFor(() => seen == ZPhone.Status.Busy, null);
			Assert.True(Ui(f, () => Get<MenuItem>(f, "mnuChangeStatusBusy").Checked));
			bob.Logoff();
			LogOff(f);
		}

		[Fact]
		public void ContactsAreAddedRemovedAndRequestsAuthorised()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			WaitFor(() => Tree(f).Length == 2, null);

			// add a phone contact with one number through ContactDetails
			Click(f, "butAddContact");
			Form cd = Window("ContactDetails");
			Ui(cd, () =>
			{
				Get<Control>(cd, "txtContactName").Text = "Zed";
				Get<CellData.ContactsRow>(cd, "theContact").Name = "Zed";
				DataViewManager dvm = Get<DataViewManager>(cd, "dvm");
				// A number is added as a child row of the current contact through the
				// Contacts_Numbers relation. EndEdit commits it to the table.
				DataRowView n = ((DataRowView)cd.BindingContext[dvm, "Contacts"].Current).CreateChildView("Contacts_Numbers").AddNew();
				n["Number"] = "0288888888"; n["Description"] = "Work"; n.EndEdit();
				Click(Get<Control>(cd, "butApply"));
			});
			WaitFor(() => Tree(f).Any(n => n.StartsWith("Zed:")), null);
			var contacts = Get<CellData>(f, "cellData1").Contacts;
			CellData.ContactsRow abe = contacts.Rows.Cast<CellData.ContactsRow>().First(c => c.Name == "Abe"), bob = contacts.Rows.Cast<CellData.ContactsRow>().First(c => c.Name == "Bob");

			// Edit with nothing selected opens nothing
			Ui(f, () => { Get<TreeView>(f, "treeView1").SelectedNode = null; });
			Click(f, "butEditContact");

			// while Abe's removal is pending, Edit on Bob shows Bob; a name edited and cancelled is dropped
			Form ed = Ui(f, () => { abe.Delete(); Form d = new ContactDetails(Get<ZPhone>(f, "thePhone"), bob); d.Show(); return d; });
			Assert.Equal("Bob", Ui(ed, () => Get<Control>(ed, "txtContactName").Text));
			Ui(ed, () => { Get<Control>(ed, "txtContactName").Text = "Robert"; bob.Name = "Robert"; Click(Get<Control>(ed, "butCancel")); });
			Assert.Equal("Bob", Ui(f, () => bob.Name));
			// Cancel rolls Bob's row back, so it is Unchanged as well as named Bob again.
			Assert.Equal(DataRowState.Unchanged, Ui(f, () => bob.RowState));

			// a PC name still held by a contact whose removal is pending is refused with its name
			Ui(f, () => bob.Delete());
			Click(f, "butAddContact");
			Form add = Window("ContactDetails");
			Ui(add, () => { CellData.ContactsRow r = Get<CellData.ContactsRow>(add, "theContact"); r.Name = "Rob"; r["PCName"] = "BobPC"; });
			// ClickAsync is used because Apply shows a modal refusal box here.
			ClickAsync(add, Get<Control>(add, "butApply"));
			Form refused = Window("MessageBoxForm");
			Assert.Contains("'Bob'", Ui(refused, () => Get<string>(refused, "msgbox_text")));
			Answer(refused, DialogResult.OK);
			Ui(add, () => Click(Get<Control>(add, "butCancel")));
			// RejectChanges undoes the pending deletes of Abe and Bob so the steps below find both
			// again.
			Ui(f, () => Get<CellData>(f, "cellData1").RejectChanges());

			// a number the server refuses, corrected and applied again, sends only what is still pending
			Ui(f, () => { Select(f, "Abe"); Click(Get<Control>(f, "butEditContact")); });
			Form ea = Window("ContactDetails");
			DataRowView again = null;
			Ui(ea, () =>
			{
				DataView nums = ((DataRowView)ea.BindingContext[Get<DataViewManager>(ea, "dvm"), "Contacts"].Current).CreateChildView("Contacts_Numbers");
				DataRowView n = nums.AddNew(); n["Number"] = "0288000001"; n["Description"] = "Work"; n.EndEdit();
				again = nums.AddNew(); again["Number"] = "0288000002"; again["Description"] = "Home"; again.EndEdit();
				Click(Get<Control>(ea, "butApply"));
			});
			// The server refuses one of the two numbers, and the resulting box is dismissed before
			// the correction.
			Answer(Window("MessageBoxForm"), DialogResult.OK);
			Ui(ea, () => { again["Description"] = "Cell"; Click(Get<Control>(ea, "butApply")); });
			WaitFor(() => !ea.Visible, null);
			// Exactly three numbers remain, so the number already accepted on the first Apply was
			// not sent and added a second time.
			Assert.Equal(new[] { "Cell", "Home", "Work" }, Ui(f, () => abe.GetNumbersRows().Select(n => n.Description).OrderBy(d => d).ToArray()));

			// remove it again, answering the question
			Ui(f, () => Select(f, "Zed"));
			f.BeginInvoke(new MethodInvoker(() => Click(Get<Control>(f, "butRemoveContact"))));
			// The removal click was queued with BeginInvoke above, so the modal question it raises
			// can be answered here.
			Answer(Window("MessageBoxForm"), DialogResult.OK);
			WaitFor(() => !Tree(f).Any(n => n.StartsWith("Zed:")), null);

			// an incoming request opens frmReceiveInvite; Accept authorises the requester
			ZPhone carol = Client("carol", "secret3");
			// Authorisation reaches carol's client as an event, so a ManualResetEvent with a
			// 10-second wait collects it.
			ManualResetEvent authorised = new ManualResetEvent(false);
			carol.OnContactAuthorized += pc => { if (pc == "AlicePC") authorised.Set(); };
			// Carol asks AlicePC to add her, which makes the window open frmReceiveInvite.
			Assert.True(Request(carol, carol.AddContactRequest("AlicePC", "please", "Alice")));
			Form invite = Window("frmReceiveInvite");
			Ui(invite, () => Click(Get<Control>(invite, "butAccept")));
			Assert.True(authorised.WaitOne(10000));
			carol.Logoff();
			LogOff(f);
		}
	}
}
