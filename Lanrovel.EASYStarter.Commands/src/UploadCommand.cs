/*
 * Uploads from the selected online devices through a new UploadManager and then resumes data
 * change on the communication service. It is enabled only for a selection made purely of online
 * devices, bound to F7.
 */
using System.Windows.Forms;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Services.Communication;

namespace Lanrovel.EASYStarter.Commands
{
    public class UploadCommand : CommandBase
    {
        [Unity.Dependency]
        public ICommunication Communication { get; set; }

        public override string Text
        {
            get { return Properties.Resources.Upload; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.UploadTooltip; }
        }

        public override void Execute(object parameter)
        {
            UploadManager uploadManager = new UploadManager();

            // MainForm is passed as the owner for any UI the manager shows; data change is resumed
            // once Upload returns.
            uploadManager.Upload(MainForm, Navigator.SelectedOnlineDevices);
            Communication.ResumeDataChange(true);
        }

        public override bool CanExecute(object parameter)
        {
            bool canExecute = false;
            // At least one online device must be selected and no offline device. A mixed
            // selection, for example one online and one offline device, disables the command.
            if ((Navigator.SelectedOnlineDevices.Count > 0) & (Navigator.SelectedOfflineDevices.Count == 0))
            {
                canExecute = true;
            }
            return canExecute;
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.F7;
            }
        }
    }
}
