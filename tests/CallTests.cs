/*
 * Drives the logged-on main window through outgoing and incoming PC-to-PC calls, PC-to-phone
 * calls, phone-to-phone dual calls and SMS. A second ZPhone client, logged on as bob or carol,
 * plays the other side. Each test sets up data with Contacts() or Server.AddPin, logs the window
 * on with LoggedOn, acts through SetText and Click or the peer's ZPhone calls, and polls with
 * WaitFor until PhoneState, window fields or captured peer events reach the expected value. Peer
 * events write into local variables from lambdas, so each wait is a poll of a value set from
 * another thread. The tests end by logging both the peer and the window off.
 */
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Version2_0.Tests.App;

namespace Version2_0.Tests
{
	/// <summary>Phone-to-phone, PC-to-phone, PC-to-PC and SMS against the stand-ins.</summary>
	[Collection("app")]
	public class CallTests
	{
		/// <summary>
		/// Logs bob on as a second client and returns that live client, which the caller must
		/// Logoff. It returns only once alice's contact table marks the BobPC contact online, so a
		/// call placed right afterwards finds Bob reachable.
		/// </summary>
		static ZPhone BobOnline(frmMain f)
		{
			ZPhone bob = Client("bob", "secret2");
			// The filter must match exactly one row, so a second online BobPC contact would keep
			// this wait from ever finishing.
			WaitFor(() => Get<CellData>(f, "cellData1").Contacts.Select("PCName='BobPC' AND Online = true").Length == 1, f);
			return bob;
		}

		/// <summary>The peer creates a conference call and joins it, as the program's caller side does.</summary>
		static string Conference(ZPhone peer)
		{
			string id = null;
			// The create reply arrives as an event, so the new conference id is captured here and
			// polled for before joining.
			peer.OnConferenceCreate += (ok, c) => id = c;
			peer.CreateConferenceCall(false, false, false, false, false, false);
			WaitFor(() => id != null, null);
			// The peer joins its own conference before anyone is invited into it, and the id is
			// returned so the caller can later leave it.
			peer.JoinConference(id);
			return id;
		}

		[Fact]
		public void PCToPCCallOutAnsweredAndHungUp()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			ZPhone bob = BobOnline(f);
			string conference = null, left = null;
			// Both handlers are attached before dialling, so neither the invite nor Bob's later
			// view of alice leaving can be missed.
			bob.OnConferenceReceivedInvite += (pc, c) => conference = c;
			bob.OnConferenceRemoteuserLeave += pc => left = pc;

			SetText(f, "txtPC2PCTo", "Bob");
			Click(f, "butPC2PC_Call");
			// The invite carries the conference id. Until Bob joins it, the window stays in the
			// ring-out state with the ring-out sound playing.
			WaitFor(() => conference != null, null);
			Assert.Equal("PC2PC_Ringout", PhoneState(f));
			Assert.EndsWith("ringout.wav", stub_playing());
			// RemoteHost is read through Ui because the ActiveX control belongs to the window's
			// thread. Only the leading "02" is checked.
			Assert.StartsWith("02", Ui(f, () => Get<AxVOIPLib.AxH323>(f, "axH323").RemoteHost));

			// Joining the conference is how Bob answers, which moves the window to PC2PC_Normal
			// and stops the sound.
			bob.JoinConference(conference);
			WaitFor(() => PhoneState(f) == "PC2PC_Normal", null);
			Assert.Null(stub_playing());
			// The lambda yields null unless the list holds exactly one entry, so an extra
			// participant fails the equality instead of passing on Text.
			Assert.Equal(new[] { "Bob" }, Ui(f, () => Get<ListBox>(f, "lstConference").Items.Count == 1 ? new[] { Get<ListBox>(f, "lstConference").Text } : null));

			Click(f, "butPC2PC_Hangup");
			// Both sides must settle: alice's window goes idle and Bob sees AlicePC leave.
			WaitFor(() => PhoneState(f) == "Idle" && left == "AlicePC", null);
			bob.Logoff();
			LogOff(f);
		}

		[Fact]
		public void PCToPCIncomingCallRingsIsAnsweredAndEndsWhenTheCallerLeaves()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			ZPhone bob = BobOnline(f);
			string id = Conference(bob);
			// Bob invites AlicePC into the conference he already joined. Asserting the Request
			// result makes a refused invite fail here, not later in a timeout.
			Assert.True(Request(bob, bob.InviteUserToConferenceCall("AlicePC", false, false, false, false, false, true)));

			WaitFor(() => PhoneState(f) == "PC2PC_Incomming", null);
			Assert.EndsWith("ringin.wav", stub_playing());
			Assert.Equal("Bob", Text(f, "txtPC2PC_Incomming"));
			// Flashing is polled rather than asserted, because it is only required to start at
			// some point after the ringing state is reached.
			WaitFor(() => Get<System.Windows.Forms.Timer>(f, "timerFlashWindow").Enabled, f);

			Click(f, "butPC2PC_Answer");
			WaitFor(() => PhoneState(f) == "PC2PC_Normal", null);
			Assert.Null(stub_playing());
			Assert.Equal("Bob", Text(f, "txtPC2PC_TalkingTo"));

			// Bob leaving the conference ends alice's call without her hanging up.
			bob.LeaveConference(id);
			WaitFor(() => PhoneState(f) == "Idle", null);
			bob.Logoff();
			LogOff(f);
		}

		[Fact]
		public void UnansweredCallsAreRejectedOrMissed()
		{
			Contacts();
			frmMain f = LoggedOn("alice", "secret1");
			ZPhone bob = BobOnline(f);
			string reason = null;
			bob.OnConferenceRemoteuserRejectInvite += (pc, r) => reason = r;
			// The returned id is not kept; each case below sends a fresh invite into the same
			// conference.
			Conference(bob);

			// Don't answer sends the message typed into frmRequestInvite
			Assert.True(Request(bob, bob.InviteUserToConferenceCall("AlicePC", false, false, false, false, false, true)));
			WaitFor(() => PhoneState(f) == "PC2PC_Incomming", null);
			// ClickAsync is used because this button opens the modal frmRequestInvite, which must
			// be answered from here. Answering OK sends the text the dialog already holds.
			ClickAsync(f, Ui(f, () => Get<Control>(f, "butPC2PC_DontAnswer")));
			Answer(Window("frmRequestInvite"), DialogResult.OK);
			WaitFor(() => reason == "Sorry but i am currently busy", null);
			Assert.Equal("Idle", PhoneState(f));

			// no answer in time: the caller is told and a missed call is listed
			int missed = Ui(f, () => Get<ListBox>(f, "lstMissedCalls").Items.Count);
			Assert.True(Request(bob, bob.InviteUserToConferenceCall("AlicePC", false, false, false, false, false, true)));
			WaitFor(() => PhoneState(f) == "PC2PC_Incomming", null);
			// The ringer tick handler is called directly instead of waiting for the timer. A
			// single tick is enough to end the ringing as unanswered.
			Ui(f, () => Call(f, "timerRinger_Tick", null, System.EventArgs.Empty));
			WaitFor(() => reason == "Call timed out", null);
			Assert.Equal(missed + 1, Ui(f, () => Get<ListBox>(f, "lstMissedCalls").Items.Count));
			WaitFor(() => Get<Control>(f, "lstMissedCalls").Visible, f);

			// the callee rejects an outgoing call: the reason is shown
			string conference = null;
			// This adds to the earlier handlers; the reject-reason handler stays attached, but
			// here the rejection is read from the window's Message.
			bob.OnConferenceReceivedInvite += (pc, c) => conference = c;
			SetText(f, "txtPC2PCTo", "Bob");
			Click(f, "butPC2PC_Call");
			WaitFor(() => conference != null, null);
			// The rejection shows a MessageBoxForm that has to be dismissed before the window
			// returns to Idle with Bob's reason in Message.
			bob.RejectInvite("AlicePC", "not now");
			Answer(Window("MessageBoxForm"), DialogResult.OK);
			WaitFor(() => PhoneState(f) == "Idle" && Get<string>(f, "Message") == "not now", f);
			bob.Logoff();
			LogOff(f);
		}

		[Fact]
		public void PCToPhoneCallsTheNumberSendsTonesAndHangsUp()
		{
			// A PIN for alice is what enables the PC-to-phone panel checked below.
			Server.AddPin("alice", "Gold", "1", 10m);
			frmMain f = LoggedOn("alice", "secret1");
			AxVOIPLib.AxH323 ax = Get<AxVOIPLib.AxH323>(f, "axH323");
			// the sound devices the control reported enabled the PC tabs
			WaitFor(() => Get<Control>(f, "pnlPC2Phone").Enabled && Get<Control>(f, "lblPC2PhoneDesc").Text.StartsWith("With PC to Phone"), f);

			SetText(f, "txtPC2PhoneTo", "0299123456");
			Click(f, "butPC2PhoneCall");
			// The dialled number ends up at the end of RemoteHost after "01" and further digits.
			// It is polled because it is set after the click returns.
			WaitFor(() => ax.RemoteHost != null && Regex.IsMatch(ax.RemoteHost, "^01[0-9]+0299123456$"), f);
			Assert.Equal("PC2Phone", PhoneState(f));

			// The keypad is a user control, so its butFive button is found inside keyPad1 and
			// clicked on the window's thread.
			Ui(f, () => Click(Get<Control>(Get<Control>(f, "keyPad1"), "butFive")));
			Assert.EndsWith("5", Ui(f, () => ax.TonesSent));

			// logging out during the call asks first, and Cancel keeps the call
			f.BeginInvoke(new MethodInvoker(() => Click(Get<Control>(f, "butLogout"))));
			// The logout click above was queued with BeginInvoke because its confirmation box is
			// modal. Window picks that box up so it can be inspected and answered.
			Form ask = Window("MessageBoxForm");
			// The box must offer Cancel among its buttons, since Cancel is the answer that keeps
			// the call.
			Assert.Contains(Ui(ask, () => ask.Controls.OfType<Button>().Select(b => b.DialogResult).ToArray()), r => r == DialogResult.Cancel);
			Answer(ask, DialogResult.Cancel);
			Assert.Equal("PC2Phone", PhoneState(f));

			Click(f, "butPC2PhoneHangup");
			WaitFor(() => PhoneState(f) == "Idle", null);
			LogOff(f);
		}

		[Fact]
		public void UnansweredServerErrorsReachOnError()
		{
			// getClientCallId is sent without a Message: its error comes through OnError
			ZPhone carol = Client("carol", "secret3");
			// The error starts at 0 and is polled until it holds the specific code.
			ZPhone.ZError error = 0;
			carol.OnError += (id, d) => error = id;
			// No handler can tie a reply to this request, so OnError is the only place its failure
			// appears.
			carol.GetClientCallID("9");
			WaitFor(() => error == ZPhone.ZError.GetClientCallID_InvalidPin, null);
			carol.Logoff();
		}

		[Fact]
		public void PhoneToPhoneNeedsAPinThenCallsAreListedAndDisconnected()
		{
			ZPhone carol = Client("carol", "secret3");
			// The contact is added from a separate client session before the window logs on, so
			// the window loads it with the phonebook. Logging that client off first keeps the
			// window's own logon from being reported as a multiple logon.
			Assert.True(Request(carol, carol.AddContactNumber("Nod", "0299000001", "Home", false, false)));
			carol.Logoff();
			frmMain f = LoggedOn("carol", "secret3");
			// Without a PIN, both the phone-to-phone and SMS panels stay disabled.
			WaitFor(() => !Get<Control>(f, "pnlPhone2Phone").Enabled && !Get<Control>(f, "pnlSMS").Enabled, f);
			Server.AddPin("carol", "Gold", "1", 5m);
			// The refresh tick handler is called directly so the newly added PIN is read without
			// waiting for the timer.
			Ui(f, () => Call(f, "tmrRefreshData_Tick", null, System.EventArgs.Empty));
			WaitFor(() => Get<Control>(f, "pnlPhone2Phone").Enabled, f);

			// a contact without a default number is no number to call
			SetText(f, "txtPhone2PhoneTO", "Nod");
			Click(f, "butInitiatePhone2Phone");
			Assert.Equal("You have entered an invalid number", Ui(f, () => Get<string>(f, "Message")));

			SetText(f, "txtPhone2PhoneTO", "0299555555");
			Click(f, "butInitiatePhone2Phone");
			Assert.StartsWith("Dual Call Request Successful", Ui(f, () => Get<string>(f, "Message")));
			Click(f, "butRefreshCurrentPhone2PhoneCalls");
			ListBox calls = Get<ListBox>(f, "lstCurrentPhone2PhoneCalls");
			Assert.Equal(1, Ui(f, () => calls.Items.Count));
			// Each entry reads as the account's source number, "To", then the dialled number.
			Assert.Equal("0400000003 To 0299555555", Ui(f, () => calls.Items[0].ToString()));

			Ui(f, () => { calls.SelectedIndex = 0; });
			Click(f, "butDisconnectPhone2PhoneCalls");
			// Disconnecting removes the selected entry right away, with no wait.
			Assert.Equal(0, Ui(f, () => calls.Items.Count));
			LogOff(f);
		}

		[Fact]
		public void SmsIsCountedSentAndListedInTheHistory()
		{
			Server.AddPin("alice", "Gold", "1", 10m);
			frmMain f = LoggedOn("alice", "secret1");
			// the history reaches the data set on the window's thread
			Thread ui = Ui(f, () => Thread.CurrentThread);
			bool offUi = false;
			// With |=, offUi stays true once any history row changes off the thread Ui(f, ...)
			// runs on.
			Get<CellData>(f, "cellData1").SmsOut.RowChanged += (s, e) => offUi |= Thread.CurrentThread != ui;
			SetText(f, "txtSMSTo", "0299555555");
			SetText(f, "txtSMSMsg", "1+1=2");
			// 155 is the 160-character GSM page less the five characters typed, shown on 1 page.
			Assert.Equal("155/1", Text(f, "lblSMSSize"));
			WaitFor(() => Get<Control>(f, "butSMSSend").Enabled, f);
			Click(f, "butSMSSend");
			WaitFor(() => Get<string>(f, "Message") == "SMS Sent", f);
			WaitFor(() => Get<CellData>(f, "cellData1").SmsOut.Select("Message = '1+1=2'").Length > 0, f);
			Assert.False(offUi);

			// no server: the error shows on the window's thread and Send can be pressed again
			string addr = IPhone.addr;
			// The address is pointed at an unreachable local port so the send fails to connect.
			// The finally restores it so later requests reach the server again.
			IPhone.addr = "http://127.0.0.1:1/scripts/dphone.php";
			try
			{
				Click(f, "butSMSSend");
				Form error = Window("MessageBoxForm");
				// InvokeRequired being false, read on the window's thread, shows the error box was
				// created on that same thread.
				Assert.False(Ui(f, () => error.InvokeRequired));
				Answer(error, DialogResult.OK);
			}
			finally { IPhone.addr = addr; }
			WaitFor(() => Get<Control>(f, "butSMSSend").Enabled, f);

			Click(f, "butSMSHistory");
			Form history = Window("SMSHistory");
			// The history grid's DataView holds at least the message sent above.
			Assert.True(Ui(history, () => ((DataView)Get<DataGrid>(history, "dataGrid1").DataSource).Count > 0));
			Ui(history, history.Close);
			LogOff(f);
		}
	}
}
