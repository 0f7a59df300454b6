using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;

namespace Lanrovel.Tests.Safety
{
    // Test doubles of the services of other areas that the safety manager and the safety editor's
    // host adapter have injected and that the build does not hold yet (help).

    [Component]
    public class TestHelp : IHelpChmFiles, IHelpProviderFactory
    {
        public void SetProductNameForHelp(string productName)
        {
        }

        public bool ShowProductHelp() => false;

        public bool ShowDialogHelp(System.Windows.Forms.UserControl control, IHelpProvider helpProvider) => false;

        public bool ShowDialogHelp(System.Windows.Forms.Form form, IHelpProvider helpProvider) => false;

        public bool ShowTopicIdHelp(int topicId, HelpTargetContext helpTargetContext) => false;

        public bool HelpFileExists(IHelpProvider helpProvider, HelpFileSearchPrecision helpFileSearchPrecision) => false;

        public bool ShowHelp(IHelpProvider helpProvider) => false;

        public bool ShowHelp(IHelpProvider helpProvider, HelpTargetContext helpTargetContext) => false;

        public IHelpProvider GetDeviceHelpProvider(IDevice device) => null;

        public IHelpProvider GetParameterHelpProvider(IParameter parameter) => null;

        public IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule, int topicId) => null;
    }
}
