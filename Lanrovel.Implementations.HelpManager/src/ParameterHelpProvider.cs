namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Implementations.HelpManager.FileReading;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.HelpManager;
    using Lanrovel.Services.HelpManager.Utilities;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Help provider for a parameter
    /// </summary>
    internal class ParameterHelpProvider : IHelpProvider
    {
        /// <summary>
        /// the actual parameter
        /// </summary>
        private readonly IParameter parameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterHelpProvider"/> class.
        /// </summary>
        /// <param name="param">The parameter.</param>
        public ParameterHelpProvider(IParameter param)
        {
            if (param == null)
            {
                return;
            }

            this.parameter = param;
            this.GetHelpCaller = HelpCaller.Parameter;
            // FindDevice must run first; it also loads the strategy's cache for this parameter.
            this.FindDevice();
            this.FindTopicId();
            // Valid when either the device file or an application file was found; a module file
            // alone is not enough.
            this.IsValid = !string.IsNullOrEmpty(this.DeviceFileUrl) || !string.IsNullOrEmpty(this.ApplicationFileUrl);
        }

        /// <summary>
        /// Gets the topic id.
        /// </summary>
        /// <value>
        /// The topic id.
        /// </value>
        public int TopicId { get; private set; }

        /// <summary>
        /// Gets the module file URL.
        /// </summary>
        /// <value>
        /// The module file URL.
        /// </value>
        public string ModuleFileUrl { get; private set; }

        /// <summary>
        /// Gets the device file URL.
        /// </summary>
        /// <value>
        /// The device file URL.
        /// </value>
        public string DeviceFileUrl { get; private set; }

        /// <summary>
        /// Gets the application file URL.
        /// </summary>
        /// <value>
        /// The application file URL.
        /// </value>
        public string ApplicationFileUrl { get; private set; }

        /// <summary>
        /// Gets the lib file URL.
        /// </summary>
        /// <value>
        /// The lib file URL.
        /// </value>
        public string LibFileUrl { get; private set; }

        /// <summary>
        /// Gets the get help caller.
        /// </summary>
        public HelpCaller GetHelpCaller { get; private set; }

        /// <summary>
        /// Is Valid.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Finds the device.
        /// </summary>
        /// <returns> true</returns>
        private bool FindDevice()
        {
            var device = SystemManager.GetService<IParameterManager>().GetDevice(this.parameter);

            if (device == null)
            {
                return false;
            }

            var encType = HelpUtilities.GetEncodedType(device);
            // The strategy may return the device's own encoded type or one chosen for this
            // parameter, which decides the help file.
            var enctTypeForDevice = HelpManagerStrategyProvider.DeviceChmStrategy(encType).GetEncodedTypeForDevice(device, this.parameter);
            this.DeviceFileUrl = OEMSettings.HelpAsPDF
                               ? PdfFileReader.Instance.GetPDFFileByEncodedType(enctTypeForDevice)
                               : ChmFileReader.Instance.GetHelpFileByEncodedType(enctTypeForDevice);

            // Module help is looked up in addition to device help, not instead of it.
            if (HelpManagerStrategyProvider.DeviceChmStrategy(encType).IsModuleParameter(device, this.parameter))
            {
                var encTypeForModule = HelpManagerStrategyProvider.DeviceChmStrategy(encType).GetEncodedTypeForDeviceModule(device, this.parameter);
                this.ModuleFileUrl = OEMSettings.HelpAsPDF
                               ? PdfFileReader.Instance.GetPDFFileByEncodedType(encTypeForModule)
                               : ChmFileReader.Instance.GetHelpFileByEncodedType(encTypeForModule);
            }

            return true;
        }

        /// <summary>
        /// Finds the topic id.
        /// </summary>
        private void FindTopicId()
        {
            string techApplicationId;

            // A registered application provider takes precedence; its topic id is already set, so
            // the parameter's own id is not used.
            if (this.GetHelpApplicationParameterProvider(out techApplicationId))
            {
                this.ApplicationFileUrl = OEMSettings.HelpAsPDF
                                         ? PdfFileReader.Instance.GetPDFFileByTechApplicationId(techApplicationId)
                                         : ChmFileReader.Instance.GetHelpFileByTechApplicationId(techApplicationId);
                return;
            }

            this.TopicId = HelpUtilities.GetTopicIdFromParameter(this.parameter);
        }

        /// <summary>
        /// Gets the help application parameter provider.
        /// </summary>
        /// <param name="techApplicationId">The tech application id.</param>
        /// <returns>true if TopicId found</returns>
        private bool GetHelpApplicationParameterProvider(out string techApplicationId)
        {
            var paraManager = SystemManager.GetService<IParameterManager>();
            // Set before the loop because an out argument must be assigned on every path,
            // including when no provider is registered.
            techApplicationId = null;

            // Providers are tried in registration order; the first one for the parameter's device
            // that gives a non-null id and a positive topic wins.
            foreach (var helpApplicationParameterProvider in SystemManager.GetService<IHelpProviderFactory>().RegisteredHelpApplicationParameterProvider)
            {
                if (helpApplicationParameterProvider.Device == paraManager.GetDevice(this.parameter))
                {
                    // techApplicationId may be left non-null from a device match that failed the
                    // topic test, even when false is returned.
                    techApplicationId = helpApplicationParameterProvider.GetTechApplicationId(this.parameter);
                    var topicId = helpApplicationParameterProvider.GetTopicId(this.parameter);

                    if (techApplicationId != null && topicId > 0)
                    {
                        this.TopicId = topicId;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
