/*
 * Drives the bus-server log dialog directly. It runs once with no server registered, where every
 * tab shows its log path as not installed along with the version placeholder, and once with a CAN
 * server entry written to the local-machine registry. The second test types a user log folder,
 * stores it with Refresh, and checks that Go to Log starts an explorer process on that folder,
 * found through each process's /proc command line. The finally block removes the registry key and
 * kills the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BusserverLogCtrl;
using Microsoft.Win32;
using Xunit;

namespace Lanrovel.Tests.BusserverLogCtrl
{
    /// <summary>The log control's dialog on a machine with no bus server installed, or with the CAN server.</summary>
    public class MainDialogTests
    {
        /// <summary>
        /// Created with Version and PrintInfo values for the CAN test and deleted with its whole
        /// tree in finally.
        /// </summary>
        private const string CanServerKey = @"SOFTWARE\Lanrovel\BusServer\Can";

        [Fact]
        public void EveryTabShowsItsServerAsNotInstalled()
        {
            using (var dialog = new MainDialog())
            {
                dialog.Show();
                var tabs = (TabControl)dialog.Controls.Find("ServerSettings", true).Single();
                foreach (TabPage tab in tabs.TabPages)
                {
                    // The version label is shared, so it must show the placeholder whichever tab
                    // is selected.
                    tabs.SelectedTab = tab;
                    var path = tab.Controls.OfType<TextBox>().First(t => t.Name.StartsWith("txtLogFile"));
                    Assert.True(path.Text.StartsWith("Is '"), tab.Name + ": " + path.Text);
                    Assert.False(path.Enabled);
                    Assert.Equal("V -.-.-.-", dialog.Controls.Find("label_Version", true).Single().Text);
                }
            }
        }

        /// <summary>
        /// A user folder typed for the installed CAN server is stored with the separator the dialog appends, and Go to
        /// Log starts the explorer (the stand-in beside the checkout's programs) on it while the dialog stays open.
        /// </summary>
        [Fact]
        public void GoToLogStartsTheExplorerOnTheStoredUserFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "buslogs");
            Directory.CreateDirectory(folder);
            using (var key = Registry.LocalMachine.CreateSubKey(CanServerKey))
            {
                key.SetValue("Version", "1.0.0");
                key.SetValue("PrintInfo", "0");
            }

            Process explorer = null;
            try
            {
                using (var dialog = new MainDialog())
                {
                    dialog.Show();
                    ((RadioButton)dialog.Controls.Find("radioButton_userCan", true).Single()).Checked = true;
                    dialog.Controls.Find("txtLogFileCAN", true).Single().Text = folder;
                    ((Button)dialog.Controls.Find("btnRefreshCAN", true).Single()).PerformClick();
                    using (var key = Registry.LocalMachine.OpenSubKey(CanServerKey))
                        Assert.Equal(folder + "/", key.GetValue("Path2LogFiles"));

                    ((Button)dialog.Controls.Find("button_OpenLogDir", true).Single()).PerformClick();
                    // Polls at most 50 times, 100 ms apart (about five seconds), because the
                    // explorer starts asynchronously. The loop stops at the first match.
                    for (var i = 0; i < 50 && explorer == null; i++, Thread.Sleep(100))
                        explorer = Process.GetProcesses().FirstOrDefault(process => IsExplorerOn(process.Id, folder + "/"));
                    Assert.NotNull(explorer);
                    Assert.True(dialog.Visible);
                }
            }
            finally
            {
                // The process is killed only if it was found, and the key tree is deleted even
                // when an assertion failed.
                explorer?.Kill();
                Registry.LocalMachine.DeleteSubKeyTree(CanServerKey);
            }
        }

        private static bool IsExplorerOn(int processId, string folder)
        {
            try
            {
                // /proc/<pid>/cmdline holds a process's arguments separated by NUL characters.
                var arguments = File.ReadAllText("/proc/" + processId + "/cmdline").Split('\0');
                // A match needs one argument ending with explorer.exe and one exactly equal to the
                // folder with its trailing '/'.
                return arguments.Any(argument => argument.EndsWith("explorer.exe")) && arguments.Contains(folder);
            }
            catch (IOException)
            {
                // A process that exits between listing and reading has no /proc file any more, and
                // counts as no match.
                return false;
            }
        }
    }
}
