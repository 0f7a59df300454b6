/*
 * Saves a copy of the project under a new name. It needs the base check, at least a Standard
 * license, and at least one offline element in the selection.
 */
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.EASYStarter.Commands
{
    public class SaveCopyAsCommand : OpenSaveCommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.SaveCopyAs; }
        }

        public override string Tooltip
        {
            get
            {
                return GetLicenseDependentTooltip(Properties.Resources.SaveCopyAs);
            }
        }

        public override void Execute(object parameter)
        {
            SaveCopyAs();
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
            {
                return false;
            }

            // Without a Standard license the command stays disabled, whatever is selected.
            if (!LicenseManager.HasLicense(LicenseLevel.Standard))
            {
                return false;
            }

            //Make Save Copy As disabled for Online elements
            foreach (var element in Navigator.SelectedElements)
            {
                // Returns true at the first offline element found. An empty selection, or one made
                // only of online elements, returns false.
                if (OfflineFrameFacade.IsOfflineElement(element))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
