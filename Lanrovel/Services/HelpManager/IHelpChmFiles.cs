namespace Lanrovel.Services.HelpManager
{
    using Lanrovel.Engineering;
    using System.Windows.Forms;

    /// <summary>
    /// Opens the program's CHM help.
    /// </summary>
    [Service]
    public interface IHelpChmFiles
    {
        /// <summary>
        /// Shows the help topic of a dialog; false when there is none.
        /// </summary>
        bool ShowDialogHelp(Control dialog, IHelpProvider helpProvider);
    }
}
