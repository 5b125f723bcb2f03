using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Version2_0.Tests
{
	/// <summary>
	/// Starts the phone server stand-in in-process and the program as Entry.Main starts it, on its own UI
	/// thread; tests drive the forms through Invoke on that thread.
	/// </summary>
	public class App
	{
		public static PhoneServer.Server Server;
		public static frmMain Main;

		public App()
		{
			if (Server != null) return;
			Server = new PhoneServer.Server(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
			Server.Start();
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath);
			k.SetValue("Username", "alice"); k.SetValue("X", 40); k.SetValue("Y", 30); k.SetValue("Splash", "False");
			Start();
		}

		static Thread program;
		/// <summary>Starts the program the way its command line does, on a thread of its own.</summary>
		public static void Start()
		{
			program = new Thread(() => Entry.Main(new string[0]));
			program.SetApartmentState(ApartmentState.STA);
			program.IsBackground = true;
			program.Start();
			WaitFor(() => Application.OpenForms.OfType<frmMain>().Any(f => f.IsHandleCreated && f.Visible), null);
			Main = Application.OpenForms.OfType<frmMain>().First();
			WaitFor(() => Get<bool>(Main, "mInitialized"), Main);
		}
		/// <summary>Closes the main window as it is (logged on or not) and starts the program again.</summary>
		public static void Restart(Action beforeStart = null)
		{
			Ui(Main, Main.Close);
			Assert.True(program.Join(15000));
			beforeStart?.Invoke();
			Start();
		}

		public static string RegistryPath = @"Software\Version2_0\Version2_0";

		public static T Ui<T>(Control on, Func<T> f) { return (T)on.Invoke(f); }
		public static void Ui(Control on, Action a) { on.Invoke(a); }

		public static void WaitFor(Func<bool> cond, Control on, int ms = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!(on == null ? cond() : Ui(on, cond)))
			{
				if (DateTime.Now > end) throw new TimeoutException("condition not met");
				Thread.Sleep(50);
			}
		}

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		static MemberInfo Member(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				MemberInfo m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
				if (m != null) return m;
			}
			throw new MissingMemberException(name);
		}
		public static T Get<T>(object o, string name)
		{
			MemberInfo m = Member(o.GetType(), name);
			return (T)(m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o));
		}
		public static void Set(object o, string name, object v)
		{
			MemberInfo m = Member(o.GetType(), name);
			if (m is FieldInfo f) f.SetValue(o, v); else ((PropertyInfo)m).SetValue(o, v);
		}
		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
		}
		/// <summary>Raises a control's Click the way a mouse click does.</summary>
		public static void Click(Control c) { Call(c, "OnClick", EventArgs.Empty); }
		public static void Click(frmMain f, string control) { Ui(f, () => Click(Get<Control>(f, control))); }
		/// <summary>Clicks without waiting, for a click that opens a modal window.</summary>
		public static void ClickAsync(Control on, Control c) { on.BeginInvoke(new MethodInvoker(() => Click(c))); }
		/// <summary>The sound the winmm stand-in is looping, or null.</summary>
		[System.Runtime.InteropServices.DllImport("libwinmm.so")]
		public static extern string stub_playing();
		public static string Text(frmMain f, string control) { return Ui(f, () => Get<Control>(f, control).Text); }
		public static void SetText(frmMain f, string control, string text) { Ui(f, () => { Get<Control>(f, control).Text = text; }); }
		public static string State(frmMain f) { return Ui(f, () => Get<object>(f, "mCurrentState").ToString()); }
		public static string PhoneState(frmMain f) { return Ui(f, () => Get<object>(f, "mCurrentPhoneState").ToString()); }

		/// <summary>The main window logged on as the given user, from the login screen.</summary>
		public static frmMain LoggedOn(string user, string password)
		{
			LogOff(Main);
			Logon(Main, user, password);
			return Main;
		}
		/// <summary>Logs on and waits for the SMS history that the logon fetches (a stopped server would fail it).</summary>
		public static void Logon(frmMain f, string user, string password)
		{
			ManualResetEvent history = new ManualResetEvent(false);
			ZPhone.SingleStringHandler h = reply => history.Set();
			IPhone.OnReceiveMSG += h;
			try
			{
				SetText(f, "txtUsername", user);
				SetText(f, "txtPassword", password);
				Click(f, "butLogon");
				WaitFor(() => State(f) == "Phone2Phone", null);
				Assert.True(history.WaitOne(10000));
			}
			finally { IPhone.OnReceiveMSG -= h; }
		}
		public static void LogOff(frmMain f)
		{
			if (State(f) != "Login")
			{
				Click(f, "butLogout");
				WaitFor(() => State(f) == "Login", null);
			}
		}
		/// <summary>The open window of the given type (a dialog or a message box), once it shows.</summary>
		public static Form Window(string typeName)
		{
			Form found = null;
			WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(w => w.GetType().Name == typeName && w.Visible)) != null, null);
			return found;
		}
		/// <summary>Answers a modal window, then disposes it once it is closed (Mono fails finalizing an owned form).</summary>
		public static void Answer(Form dialog, DialogResult r)
		{
			Ui(dialog, () => { dialog.DialogResult = r; });
			WaitFor(() => !dialog.Visible, null);
			Ui(Main, dialog.Dispose);
		}

		/// <summary>A plain protocol client of the test's own, logged on and online.</summary>
		public static ZPhone Client(string user, string password)
		{
			ZPhone p = new ZPhone();
			ManualResetEvent on = new ManualResetEvent(false);
			p.OnConnect += () => p.Logon(user, password);
			p.OnLogon += ip => on.Set();
			p.Connect();
			Assert.True(on.WaitOne(10000));
			p.SetStatus(ZPhone.Status.Online);
			return p;
		}
		public static bool Request(ZPhone p, ZPhone.Message m)
		{
			bool result = false;
			ManualResetEvent done = new ManualResetEvent(false);
			m.ResponseReceived += (mm, r, d, cd) => { result = r; done.Set(); };
			p.Send(m);
			Assert.True(done.WaitOne(10000));
			return result;
		}

		static bool contacts;
		/// <summary>alice has the phone contact Abe and the PC contact Bob (BobPC), and bob has Alice (AlicePC).</summary>
		public static void Contacts()
		{
			if (contacts) return;
			ZPhone a = Client("alice", "secret1"), b = Client("bob", "secret2");
			Assert.True(Request(a, a.AddContactNumber("Abe", "0299111111", "Home", false, true)));
			Assert.True(Request(a, a.AddContactRequest("BobPC", "hi", "Bob")));
			Assert.True(Request(b, b.AddContactRequestResponse(true, "AlicePC", false)));
			Assert.True(Request(a, a.AddContactNumber("Bob", "0400000002", "Mobile", true, true)));
			Assert.True(Request(b, b.AddContactRequest("AlicePC", "hi", "Alice")));
			Assert.True(Request(a, a.AddContactRequestResponse(true, "BobPC", false)));
			a.Logoff(); b.Logoff();
			contacts = true;
		}
	}

	[CollectionDefinition("app")]
	public class AppCollection : ICollectionFixture<App> { }
}
