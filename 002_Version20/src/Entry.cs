using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Version2_0
{
	/// <summary>
	/// Program start: command line, settings, mixer, splash, then the main form.
	/// </summary>
	public class Entry
	{
		/// <summary>
		/// Opens a web page. Mono's shell execute does not hand an address to xdg-open, so off
		/// Windows the page goes to xdg-open, which opens the user's browser.
		/// </summary>
		public static void OpenUrl(string url)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "\"" + url + "\"");
			else
				System.Diagnostics.Process.Start(url);
		}

		public static bool alphamode;
		public static RegistryKey UserApplicationRegistryKey;
		public static Mixer theMixer;
		public static readonly int MajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
		public static readonly int MinorVersion = Assembly.GetExecutingAssembly().GetName().Version.Minor;

		[STAThread]
		public static void Main(string[] args)
		{
			// Read before frmMain is first touched: its static prefixes depend on it.
			foreach (string a in args)
				if (a.TrimStart('/', '-').ToLower() == "alpha")
					alphamode = true;

			UserApplicationRegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\" + Application.CompanyName + "\\" + Application.ProductName);

			// The servers' addresses, when the config names them.
			string s = ConfigurationManager.AppSettings["ZPhoneHost"];
			if (s != null && s != "")
				ZPhone.hostname = s;
			s = ConfigurationManager.AppSettings["IPhoneAddress"];
			if (s != null && s != "")
				IPhone.addr = s;

			// Without a mixer device the program runs without one.
			try
			{
				theMixer = new Mixer();
			}
			catch (Exception)
			{
			}

			Form splash = null;
			if (UserApplicationRegistryKey.GetValue("Splash", Boolean.TrueString).ToString().Equals(Boolean.TrueString))
			{
				splash = new Form();
				splash.FormBorderStyle = FormBorderStyle.None;
				splash.StartPosition = FormStartPosition.CenterScreen;
				splash.ShowInTaskbar = false;
				splash.BackgroundImage = frmMain.LoadImage("elements.logo.logo.png");
				splash.ClientSize = splash.BackgroundImage.Size;
				splash.Show();
				Application.DoEvents();
			}

			frmMain f = new frmMain();
			if (splash != null)
				f.Shown += delegate { splash.Close(); };
			Application.Run(f);
		}
	}
}
