/*
 * Shows a modal settings dialog with one check box that controls whether the survey is offered.
 * The setting is read from the configuration when the form is built and written for the local user
 * only when OK is clicked.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using Unity;

namespace Lanrovel.EASYStarter.Gui
{
    /// <summary>
    /// The program's settings, kept in the configuration: whether the survey is offered.
    /// </summary>
    public class SettingsForm : Form
    {
        private const string AskForSurvey = "AskForSurvey";

        private readonly CheckBox askForSurvey = new CheckBox { Text = "Offer the survey", AutoSize = true, Left = 12, Top = 12 };

        public SettingsForm()
        {
            // Injection must run first, because the Configuration property it fills is read at the
            // end of this constructor; with nothing stored, the box starts checked since the
            // default passed is true.
            SystemManager.InjectServices(this);
            Text = "Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 90);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 130, Top = 52 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 212, Top = 52 };
            ok.Click += OkClick;
            Controls.AddRange(new Control[] { askForSurvey, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            askForSurvey.Checked = Configuration.GetValue(AskForSurvey, true);
        }

        [Dependency]
        public IConfiguration Configuration { get; set; }

        private void OkClick(object sender, EventArgs e)
        {
            // Uses the same key the constructor reads and saves at once. Cancel closes through its
            // DialogResult and stores nothing.
            Configuration.SetValue(StorageOption.LocalUser, AskForSurvey, askForSurvey.Checked);
            Configuration.Save();
        }
    }
}
