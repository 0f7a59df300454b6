/*
 * Folder element for online devices: it marks itself as online and supplies its own closed and
 * open icons, keeping the base Text and sorting.
 */
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class OnlineFolder : Folder
    {
        public OnlineFolder(IOnlineFolder onlineFolderProjectElement) : base(onlineFolderProjectElement)
        {
        }

        public override string ClosedFolder => "pack://application:,,,/Gui.Common;component/Resources/OnlineFolderClosed.png";
        public override string OpenedFolder => "pack://application:,,,/Gui.Common;component/Resources/OnlineFolderOpened.png";

        public override bool IsOnline => true;
    }
}
