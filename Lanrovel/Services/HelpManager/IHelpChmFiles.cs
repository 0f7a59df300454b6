using Lanrovel.Engineering;
using Lanrovel.Services.HelpManager.Utilities;

namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// Opens the program's help files.
    /// </summary>
    [Service]
    public interface IHelpChmFiles
    {
        void SetProductNameForHelp(string productName);

        bool ShowProductHelp();

        bool ShowHelp(IHelpProvider helpProvider);

        bool ShowHelp(IHelpProvider helpProvider, HelpTargetContext helpTargetContext);
    }
}
