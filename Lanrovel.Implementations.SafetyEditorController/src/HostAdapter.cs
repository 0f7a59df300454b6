/*
 * Answers a safety editor's host requests for help and device identity. A parameter id is parsed
 * into an address and a subindex and looked up as a code id on the device given at construction. A
 * numeric topic id selects help for the safety module, and input that cannot be parsed falls back
 * to device or product help. The help and parameter services are properties that
 * SystemManager.InjectServices fills in the constructor. The identity getters read names from the
 * passed device and return "-" when it is not an IDevice, and both checksum getters always return
 * "-".
 */
#region --- using directives ---

using System.Globalization;

using Unity;

using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Safety.Adapters;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;

#endregion

namespace Lanrovel.Implementations.SafetyEditorController.Adapters
{
    public class HostAdapter : IHostAdapter
    {
        #region --- fields ---

        private readonly IDevice device;
        private readonly IDeviceModule safetyModule;

        #endregion

        #region --- constructors ---

        /// <summary>
        /// device and safetyModule are fixed here and serve every help lookup; the
        /// engineeringDevice arguments of the help methods are not read.
        /// </summary>
        public HostAdapter(IDevice device, IDeviceModule safetyModule)
        {
            this.device = device;
            this.safetyModule = safetyModule;

            // inject all dependencies (properties marked with attribute [Dependency])
            SystemManager.InjectServices(this);
        }

        #endregion

        #region --- properties ---

        [Dependency]
        public IHelpChmFiles HelpManager { get; set; }

        [Dependency]
        public IHelpProviderFactory HelpProviderFactory { get; set; }

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        #endregion

        #region --- methods --- 

        /// <inheritdoc />
        public void ShowHelp()
        {
            this.HelpManager.SetProductNameForHelp("SafetyParameterEditor");
            this.HelpManager.ShowProductHelp();
        }

        /// <inheritdoc />
        public void ShowHelp(object engineeringDevice, string parameterId)
        {
            // A leading "C" is stripped, so "C123.4" and "123.4" both split into "123" and "4",
            // giving address 123 and subindex 4, while "C123" gives subindex 0.
            if (parameterId.StartsWith("C"))
                parameterId = parameterId.Substring(1);

            var parts = parameterId.Split('.');
            
            int? address = null;
            var subIndex = 0;

            // Invariant culture keeps parsing independent of the user's regional settings; text
            // such as "abc" leaves address null and leads to device help.
            if (int.TryParse(parts[0], NumberStyles.Number, CultureInfo.InvariantCulture, out var addressValue))
                address = addressValue;
            
            if (parts.Length > 1 && int.TryParse(parts[1], NumberStyles.Number, CultureInfo.InvariantCulture, out var subIndexValue))
                subIndex = subIndexValue;

            if (address != null)
            {
                var parameter = this.ParameterManager.GetParameter(this.device, new CodeId(address.Value, subIndex));
                // An address that parses but matches no parameter shows no help at all, unlike the
                // device-help fallback for an address that does not parse.
                if (parameter != null)
                {
                    var parameterHelpProvider = this.HelpProviderFactory.GetParameterHelpProvider(parameter);
                    this.HelpManager.ShowHelp(parameterHelpProvider);
                }
            }
            else
            {
                var deviceHelpProvider = this.HelpProviderFactory.GetDeviceHelpProvider(this.device);
                this.HelpManager.ShowHelp(deviceHelpProvider);
            }
        }

        /// <inheritdoc />
        public void ShowTopicHelp(object engineeringDevice, string topicId)
        {
            // This event is called when "Help" button in the module configuration is clicked.
            if (int.TryParse(topicId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var topicID))
            {
                // A numeric topic id opens module help for the safety module in dialog context;
                // any other text falls back to product help.
                var topicHelpProvider = this.HelpProviderFactory.GetDeviceModuleHelpProvider(this.safetyModule, topicID);
                this.HelpManager.ShowHelp(topicHelpProvider, HelpTargetContext.Dialog);
            }
            else
            {
                this.ShowHelp();
            }
        }

        /// <inheritdoc />
        public string GetSerialNumber(object engineeringDevice)
        {
            var device = engineeringDevice as IDevice;
            // The device's SystemName is returned as the serial number, and "-" marks an argument
            // that is not an IDevice.
            return device != null ? device.SystemName : "-";
        }

        /// <inheritdoc />
        public string GetDeviceName(object engineeringDevice)
        {
            var device = engineeringDevice as IDevice;
            return device != null ? device.DisplayName : "-";
        }

        /// <inheritdoc />
        public string GetChecksum(object engineeringDevice)
        {
            // Both checksum getters return "-" for every argument, the same marker the name
            // getters use for an unknown device.
            return "-";
        }

        /// <inheritdoc />
        public string GetChecksum2(object engineeringDevice)
        {
            return "-";
        }

        #endregion
    }
}
