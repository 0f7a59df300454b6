/*
 * Small top-most notice that new packages are available. On load it takes its title and text from
 * either the built-in resources or the OEM settings. It then places itself at the bottom right of
 * the primary screen's working area and closes on the first tick of timer1, 5000 ms later.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.PackageManagerSysTray
{
    public partial class MessageForm : Form
    {
        public MessageForm()
        {
            InitializeComponent();
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
            // A null CompanyName selects the built-in title and company name; otherwise both come
            // from the OEM settings.
            if (OEMSettings.CompanyName == null)
            {
                Text = Properties.Resources.Title;
                label1.Text = String.Format(CultureInfo.CurrentCulture,
                                            Properties.Resources.NewPackagesAvailableTooltip,
                                            Properties.Resources.Lanrovel);
            }
            else
            {
                Text = String.Format(CultureInfo.CurrentCulture, "{0}", OEMSettings.PackageManagerSettings.Title);
                label1.Text = String.Format(CultureInfo.CurrentCulture,
                                            Properties.Resources.NewPackagesAvailableTooltip,
                                            OEMSettings.CompanyName);
            }
            // The right edge sits 5 pixels inside the working area and the bottom edge on its
            // bottom. For example, working area left 0, width 1920 and form width 300 give Left =
            // 1615.
            Left = Screen.PrimaryScreen.WorkingArea.Left + Screen.PrimaryScreen.WorkingArea.Width - Width - 5;
            Top = Screen.PrimaryScreen.WorkingArea.Top + Screen.PrimaryScreen.WorkingArea.Height - Height;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // One tick is enough: the timer is stopped so it cannot call Close again.
            timer1.Stop();
            Close();
        }
    }
}
