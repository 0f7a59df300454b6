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
        bool ShowDialogHelp(UserControl control, IHelpProvider helpProvider);

        bool ShowDialogHelp(Form form, IHelpProvider helpProvider);

        bool ShowTopicIdHelp(int topicId, HelpTargetContext helpTargetContext);

        bool HelpFileExists(IHelpProvider helpProvider, HelpFileSearchPrecision helpFileSearchPrecision);

        bool ShowHelp(IHelpProvider helpProvider);
    }
}
