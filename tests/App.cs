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
	public class App : IDisposable
	{
		public static PhoneServer.Server Server;
		public static frmMain Main;

		public App()
		{
			if (Server != null) return;
			Server = new PhoneServer.Server(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt"));
			Server.Start();
			Entry.UserApplicationRegistryKey = null;
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath);
			k.SetValue("Username", "alice"); k.SetValue("X", 40); k.SetValue("Y", 30); k.SetValue("Splash", "False");
			Thread t = new Thread(() => Entry.Main(new string[0]));
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			WaitFor(() => Application.OpenForms.OfType<frmMain>().Any(f => f.IsHandleCreated && f.Visible), null);
			Main = Application.OpenForms.OfType<frmMain>().First();
			WaitFor(() => Get<bool>(Main, "mInitialized"), null);
		}

		public static string RegistryPath = @"Software\Version2_0\Version2_0";

		public void Dispose() { }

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
	}

	[CollectionDefinition("app")]
	public class AppCollection : ICollectionFixture<App> { }
}
