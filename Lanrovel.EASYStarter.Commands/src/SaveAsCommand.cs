/*
 * Saves the selected project under a new name. It is enabled only when both the base open/save
 * check and CanExecuteSaveAs pass, and its tooltip depends on the license.
 */
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.EASYStarter.Commands
{
    public class SaveAsCommand : OpenSaveCommandBase
    {
        public override string Text
        {
            get
            {
                return Properties.Resources.SaveAs;
            }
        }

        public override string Tooltip
        {
            get
            {
                return GetLicenseDependentTooltip(Properties.Resources.SaveAs);
            }
        }

        public override void Execute(object parameter)
        {
            SaveAs();
        }

        public override bool CanExecute(object parameter)
        {
            // The base check is evaluated first; if it fails, CanExecuteSaveAs is never read.
            if (!base.CanExecute(parameter))
            {
                return false;
            }

            return CanExecuteSaveAs;
        }
    }
}
