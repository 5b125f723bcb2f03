/*
 * Restarts the program with a username and window position already in the registry. It checks that
 * the login screen shows them, that the login controls are in place, and that Entry.theMixer has
 * the microphone muted and selected.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Version2_0.Tests.App;

namespace Version2_0.Tests
{
	[Collection("app")]
	public class StartTests
	{
		[Fact]
		public void EntryShowsTheLoginScreenWithSavedSettings()
		{
			// The action writes the registry values before the program starts, so the start reads
			// them.
			Restart(() =>
			{
				Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath);
				k.SetValue("Username", "alice"); k.SetValue("X", 40); k.SetValue("Y", 30);
			});
			// Waiting for butLogon to be enabled lets the window finish starting before its fields
			// are read.
			WaitFor(() => Get<Control>(Main, "butLogon").Enabled, Main);
			Ui(Main, () =>
			{
				Assert.Equal("alice", Get<Control>(Main, "txtUsername").Text);
				Assert.Equal(new Point(40, 30), Main.Location);
				Assert.True(Get<Control>(Main, "txtUsername").Visible);
				Assert.False(Get<Control>(Main, "treeView1").Visible);
				Assert.True(Get<Control>(Main, "butLogon").Enabled);
				// the mixer was set up for the microphone at start
				Assert.True(Entry.theMixer.MicrophoneMuted);
				Assert.True(Entry.theMixer.MicrophoneSelected);
			});
		}
	}
}
