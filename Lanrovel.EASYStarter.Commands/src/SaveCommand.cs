/*
 * Saves the current selection, falling back to Save As when a plain save is not possible. The
 * command is enabled when either route is available.
 */
using System.Windows.Forms;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Licenses;

namespace Lanrovel.EASYStarter.Commands
{
    public class SaveCommand : OpenSaveCommandBase
    {
        #region Properties

        public override string Text
        {
            get { return Properties.Resources.Save; }
        }

        public override string Tooltip
        {
            get { return GetLicenseDependentTooltip(Properties.Resources.SaveTooltip); }
        }
     
        #endregion

        #region Commands

        public override void Execute(object parameter)
        {
            // Plain save takes priority. When CanExecuteSave is false but CanExecuteSaveAs is
            // true, the user is sent to Save As instead, and when both are false nothing happens.
            if (CanExecuteSave)
            {                
                Save(Navigator.SelectedElements, false);
            }
            else if (CanExecuteSaveAs)
            {
                SaveAs();
            }
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
            {
                return false;
            }

            // Either route is enough to enable the command, once the base check has passed.
            return CanExecuteSaveAs || CanExecuteSave;
        }

        #endregion

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.CtrlS;
            }
        }
    }
}
