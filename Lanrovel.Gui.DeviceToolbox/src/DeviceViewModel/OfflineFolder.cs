/*
 * Folder element for offline devices, with its own closed and open icons and an online flag of
 * false; its ShowIsModified also requires canSave.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class OfflineFolder : Folder
    {
        private readonly bool canSave;

        public OfflineFolder(IOfflineFolder offlineFolderProjectElement, bool canSave) : base(offlineFolderProjectElement)
        {
            this.canSave = canSave;
        }

        /// <summary>
        /// Computed from services on each read. When the folder's parent is the project and a
        /// source directory is known, the text is the localized offline-devices caption followed by
        /// the directory name in parentheses, as in "Caption (Dir)". Otherwise it is the project
        /// element's DisplayName.
        /// </summary>
        public override string Text
        {
            get
            {
                var projectManager = SystemManager.GetService<IProjectManager>();
                var sourceDirectory = SystemManager.GetService<IOfflineFrameFacade>().GetSourceDirectory(ProjectElement);

                if (projectManager.GetParent(ProjectElement) is IProject && sourceDirectory != null)
                {
                    return string.Format(CultureSettings.InvariantSettings, "{0} ({1})", Properties.Resources.OfflineDevices, sourceDirectory.Name);
                }

                return base.Text;
            }
        }

        public override string ClosedFolder => "pack://application:,,,/Gui.Common;component/Resources/directory parameterlist closed 16x16.PNG";
        public override string OpenedFolder => "pack://application:,,,/Gui.Common;component/Resources/directory parameterlist open 16x16.PNG";

        public override bool IsOnline => false;

        /// <summary>
        /// Text is not stored, so this only tells bindings to read it again.
        /// </summary>
        public void Update()
        {
            OnPropertyChanged(nameof(Text));
        }

        public override bool ShowIsModified => IsModified && canSave;
    }
}
