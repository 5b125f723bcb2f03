/*
 * Exercises the program's components directly, without the main window. It covers StateManager's
 * state switching and pending-disable bookkeeping, TabManager with ZTab, ZToggle and ZCheckBox
 * input and painting, SMS paging, and IPhone's hashing, encoding and amount formatting. Protected
 * input and paint handlers are reached through Raise, by reflection, so no messages have to be
 * sent. Only the flash test builds its control on the main window's thread through App.Ui; the
 * others build theirs on the test thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SMS_Send;
using Version2_0.Components;
using Xunit;

namespace Version2_0.Tests
{
	[Collection("app")]
	public class LibraryTests
	{
		/// <summary>
		/// Looks up the non-public Control method by name and invokes it with one event argument.
		/// Reflection invokes virtual methods with virtual dispatch, so subclass overrides such as
		/// ZTab's still run.
		/// </summary>
		static void Raise(Control c, string name, EventArgs e) =>
			typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

		[Fact]
		public void StateManagerMoveToShowsTheNewStateOnly()
		{
			var sm = new StateManager(); var login = new Label(); var main = new Label(); var got = new List<string>();
			sm.AddState("login"); sm.AddState("main");
			sm.RegisterControl("login", login); sm.RegisterControl("main", main);
			// The first state's controls are visible as soon as they are registered, and later
			// states' controls are hidden.
			Assert.True(login.Visible); Assert.False(main.Visible);
			sm.StateMessage += m => got.Add(m); sm.OnStateChanged += s => got.Add(s);
			sm.MoveTo("main");
			Assert.False(login.Visible); Assert.True(main.Visible);
			// A move first sends a null StateMessage, which clears the message, and then raises
			// OnStateChanged with the new state's name.
			Assert.Equal(new string[] { null, "main" }, got);
		}

		[Fact]
		public void StateManagerPendingDisablesUntilTheLastIsCleared()
		{
			var sm = new StateManager(); var b = new Button(); var msgs = new List<string>();
			sm.AddState("main"); sm.AddState("other"); sm.RegisterControl("main", b);
			sm.StateMessage += m => msgs.Add(m);
			// Pending entries are kept per call, so the two entries under ID 2 stay separate.
			sm.DisablePending("main", 1, "a"); sm.DisablePending("main", 2, "b"); sm.DisablePending("main", 2, "c");
			var late = new Button(); sm.RegisterControl("main", late);
			// A control registered while entries are pending starts out disabled too.
			Assert.False(b.Enabled); Assert.False(late.Enabled);
			sm.ClearPending(1);
			Assert.False(b.Enabled);
			sm.MoveTo("other"); sm.MoveTo("main");
			sm.ClearPending(2); // both entries with ID 2 go
			Assert.True(b.Enabled); Assert.True(late.Enabled);
			// The first three messages come from the three adds, and clearing ID 1 shows "b", the
			// first entry still pending. The final null comes when the last entries go.
			Assert.Equal(new[] { "a", "b", "c", "b", null, "b", "c", null }, msgs);
		}

		[Fact]
		public void TabManagerSwapsPanelsAndPassesEnabledToTheCurrentPanel()
		{
			var tm = new TabManager();
			var t1 = new ZTab { Size = new Size(60, 20) }; var t2 = new ZTab { Size = new Size(60, 20) };
			var p1 = new Panel(); var p2 = new Panel();
			t1.CreateControl(); t2.CreateControl();
			tm.AddTab(t1, p1); tm.AddTab(t2, p2);
			// The first tab added starts selected with its panel shown, and later tabs start with
			// their panels hidden.
			Assert.True(t1.Selected && p1.Visible); Assert.False(t2.Selected || p2.Visible);
			Raise(t2, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Assert.False(t1.Selected || p1.Visible); Assert.True(t2.Selected && p2.Visible);
			// space selects a tab, and letting go of the key keeps it selected
			Raise(t1, "OnKeyDown", new KeyEventArgs(Keys.Space)); Raise(t1, "OnKeyUp", new KeyEventArgs(Keys.Space));
			Assert.True(t1.Selected && p1.Visible); Assert.False(t2.Selected || p2.Visible);
			// Disabling a tab that is not current leaves its panel enabled; disabling the current
			// tab disables its panel.
			t2.Enabled = false; Assert.True(p2.Enabled);
			t1.Enabled = false; Assert.False(p1.Enabled);
		}

		[Fact]
		public void ZTogglePressFlipsCheckedAndNotifiesOnce()
		{
			var t = new ZToggle(); int n = 0;
			t.OnCheckChanged += (s, e) => n++;
			Raise(t, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.True(t.Checked); Assert.Equal(1, n);
			// Assigning the value Checked already holds raises no notification, so n stays at 1.
			t.Checked = true; Assert.Equal(1, n);
			Raise(t, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.False(t.Checked); Assert.Equal(2, n);
			// painted before its pictures are given, it draws nothing
			using (var bmp = new Bitmap(8, 8)) using (var g = Graphics.FromImage(bmp))
				Raise(t, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 8, 8)));
		}

		/// <summary>
		/// Records, for each layout pass, whether it ran on the thread stored in Owner. The list is
		/// locked because the test thread reads it while the control's thread adds to it.
		/// </summary>
		class FlashProbe : ZTab
		{
			public Thread Owner; public List<bool> OnOwner = new List<bool>();
			protected override void OnLayout(LayoutEventArgs e) { lock (OnOwner) OnOwner.Add(Thread.CurrentThread == Owner); base.OnLayout(e); }
		}

		[Fact]
		public void ZTabFlashesOnItsOwnThread()
		{
			// Creation, the handle and turning Flash on all happen on the main window's thread,
			// which Owner records.
			FlashProbe t = App.Ui(App.Main, () => { var p = new FlashProbe { Owner = Thread.CurrentThread, Size = new Size(60, 20) }; p.CreateControl(); p.Flash = true; return p; });
			int start; lock (t.OnOwner) start = t.OnOwner.Count;
			// Waits for two more layout passes after flashing starts.
			App.WaitFor(() => { lock (t.OnOwner) return t.OnOwner.Count >= start + 2; }, null);
			// Flashing is stopped and the control disposed on its own thread before the recorded
			// values are checked.
			App.Ui(App.Main, () => { t.Flash = false; t.Dispose(); });
			lock (t.OnOwner) Assert.All(t.OnOwner, Assert.True);
		}

		[Fact]
		public void ZCheckBoxPaintsOnTheGivenSurface()
		{
			var c = new ZCheckBox { Text = "Save password", Size = new Size(100, 16), ForeColor = Color.Black };
			c.CreateControl();
			using (var bmp = new Bitmap(100, 16))
			{
				using (var g = Graphics.FromImage(bmp))
					Raise(c, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 100, 16)));
				// A new Bitmap starts fully transparent, so any pixel with alpha above zero shows
				// that OnPaint drew on the given Graphics.
				Assert.Contains(Enumerable.Range(0, 100 * 16), i => bmp.GetPixel(i % 100, i / 100).A > 0);
			}
			c.Dispose();
		}

		[Theory]
		[InlineData('a', 160, SMS.SMSMode.GSM)]
		[InlineData('\u00e9', 70, SMS.SMSMode.UCS2)]
		public void SmsPageSizeFollowsTheMode(char c, int size, SMS.SMSMode mode)
		{
			// For 'a', 160 characters fill one GSM page exactly and 161 make two. For é, 70 fill
			// one UCS2 page and 71 make two.
			var fits = new SMS(c + new string('x', size - 1)); var over = new SMS(c + new string('x', size));
			Assert.Equal(mode, fits.Mode); Assert.Equal(size, fits.PageSize);
			Assert.Equal(new[] { fits.Source }, fits.Pages);
			Assert.Equal(2, over.Pages.Length);
		}

		[Fact]
		public void SmsSplitsLongMessagesIntoNumberedPagesAtSpaces()
		{
			// ten pages or more, so the page numbers take their widest form
			string msg = string.Join(" ", Enumerable.Repeat("word", 400));
			// 400 words joined by spaces make 1999 characters, enough for ten pages or more.
			var p = new SMS(msg).Pages;
			Assert.True(p.Length >= 10);
			Assert.StartsWith("1/" + p.Length + " word", p[0]); Assert.StartsWith("10/" + p.Length + " word", p[9]);
			Assert.All(p, s => Assert.True(s.Length <= 160));
			// Dropping each page's "n/total " prefix and joining the rest restores the message,
			// apart from trailing spaces. So pages break at spaces, and the space stays at the end
			// of the page.
			Assert.Equal(msg, string.Concat(p.Select(s => s.Substring(s.IndexOf(' ') + 1))).TrimEnd());
		}

		[Fact]
		public void SmsCutsASingleOverlongWord()
		{
			var p = new SMS("hi " + new string('x', 200)).Pages;
			// With three pages each prefix is "n/3 ". The 200-character word does not join "hi "
			// on page 1, and is cut into 154 and 46 characters, with a trailing space on the last
			// page.
			Assert.Equal(new[] { "1/3 hi ", "2/3 " + new string('x', 154), "3/3 " + new string('x', 46) + " " }, p);
		}

		[Fact]
		public void IPhoneHashesAndEncodes()
		{
			Assert.Equal("e5e86212b9af265ceaa0d65f329d0f32", IPhone.HashPassword("secret1"));
			// & becomes %26 and é becomes the numeric entity &#233; with its & encoded too. The
			// space is left as it is.
			Assert.Equal("a%26b %26#233;", IPhone.PHPPostEncode("a&b \u00e9"));

			// an amount goes out with a decimal point whatever the culture
			string sent = null; ZPhone.SingleStringHandler h = s => sent = s;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			IPhone.OnSendMSG += h;
			// de-DE writes decimals with a comma. The finally restores the culture and removes the
			// handler so other tests see neither.
			try { Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); IPhone.RechargeNow("alice", "secret1", "1", 12.5); }
			finally { Thread.CurrentThread.CurrentCulture = culture; IPhone.OnSendMSG -= h; }
			Assert.EndsWith("&amount=12.5", sent);
		}
	}
}
