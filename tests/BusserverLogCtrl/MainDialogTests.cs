using System.Linq;
using System.Windows.Forms;
using BusserverLogCtrl;
using Xunit;

namespace Lanrovel.Tests.BusserverLogCtrl
{
    /// <summary>The log control's dialog on a machine with no bus server installed.</summary>
    public class MainDialogTests
    {
        [Fact]
        public void EveryTabShowsItsServerAsNotInstalled()
        {
            using (var dialog = new MainDialog())
            {
                dialog.Show();
                var tabs = (TabControl)dialog.Controls.Find("ServerSettings", true).Single();
                foreach (TabPage tab in tabs.TabPages)
                {
                    tabs.SelectedTab = tab;
                    var path = tab.Controls.OfType<TextBox>().First(t => t.Name.StartsWith("txtLogFile"));
                    Assert.True(path.Text.StartsWith("Is '"), tab.Name + ": " + path.Text);
                    Assert.False(path.Enabled);
                    Assert.Equal("V -.-.-.-", dialog.Controls.Find("label_Version", true).Single().Text);
                }
            }
        }
    }
}
