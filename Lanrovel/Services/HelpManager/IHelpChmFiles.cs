using System.Windows.Forms;
using Lanrovel.Engineering;

namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Opens the program's help files.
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


        void SetProductNameForHelp(string productName);

        bool ShowProductHelp();

        bool ProductHelpFileExists();

        bool ShowHelp(IHelpProvider helpProvider);

        bool ShowHelp(IHelpProvider helpProvider, HelpTargetContext helpTargetContext);
    }
}
