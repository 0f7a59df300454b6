/*
 * Sends a download through a DownloadManager to the online devices selected in the navigator, over
 * the main form, then resumes data change on the injected communication service. The command is
 * enabled only for a selection that has online devices and no offline ones, and F8 triggers it.
 */
using System.Windows.Forms;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Services.Communication;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Downloads data to the selected online devices.
    /// </summary>
    public class DownloadCommand : CommandBase
    {
        [Unity.Dependency]
        public ICommunication Communication { get; set; }

        public override string Text
        {
            get { return Properties.Resources.Download; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.DownloadTooltip; }
        }

        public override void Execute(object parameter)
        {
            new DownloadManager().Download(MainForm, Navigator.SelectedOnlineDevices);
            // This runs only after Download returns, so an exception from the download skips it.
            Communication.ResumeDataChange(true);
        }

        /// <summary>
        /// As Upload: at least one online device selected and no offline device.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            // The base check is not called here, so view-only mode does not disable this command.
            return Navigator.SelectedOnlineDevices.Count > 0 && Navigator.SelectedOfflineDevices.Count == 0;
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.F8;
            }
        }
    }
}
