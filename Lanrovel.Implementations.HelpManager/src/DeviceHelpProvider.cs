namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Implementations.HelpManager.FileReading;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.HelpManager;

    /// <summary>
    /// Help provider for the device
    /// </summary>
    internal class DeviceHelpProvider : IHelpProvider
    {
        /// <summary>
        /// Error dialog reference name in device help
        /// </summary>
        private const string ErrorDialogRefName = "HI_DeviceErrorMainPage";

        /// <summary>
        /// Device encoded type
        /// </summary>
        private string encodedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceHelpProvider"/> class.
        /// </summary>
        /// <param name="dev">The device.</param>
        public DeviceHelpProvider(IDevice dev)
        {
            if (dev == null)
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceDetail;
            this.IsValid = this.FindDevice(dev);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceHelpProvider"/> class.
        /// </summary>
        /// <param name="dev">The device.</param>
        /// <param name="keyword">The keyword.</param>
        public DeviceHelpProvider(IDevice dev, string keyword)
        {
            // An empty keyword is rejected before the device lookup, so the provider stays invalid
            // with no URLs set.
            if (dev == null || string.IsNullOrEmpty(keyword))
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceDetail;
            this.IsValid = this.FindDevice(dev);

            if (!this.IsValid)
            {
                return;
            }

            // Search order: device help map first, then each module's help file, then the device
            // library; the first nonzero topic id wins.
            if (this.FindTopicIdFromDevice(keyword))
            {
                return;
            }

            if (this.FindModule(dev, keyword))
            {
                return;
            }

            // FindLib can leave TopicId at 0 and LibFileUrl empty; IsValid stays true because the
            // device file was found.
            this.FindLib(this.encodedType, keyword);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceHelpProvider"/> class.
        /// </summary>
        /// <param name="dev">The device.</param>
        /// <param name="topicId">The topic identifier.</param>
        public DeviceHelpProvider(IDevice dev, int topicId)
        {
            // A topic id of 0 is treated as no topic and leaves the provider invalid.
            if (dev == null || topicId == 0)
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceDetail;
            this.IsValid = this.FindDevice(dev);

            if (!this.IsValid)
            {
                return;
            }

            this.TopicId = topicId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceHelpProvider"/> class.
        /// </summary>
        /// <param name="dev">The device.</param>
        /// <param name="errorCode">The error code.</param>
        public DeviceHelpProvider(IDevice dev, uint errorCode)
        {
            if (dev == null)
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceDetail;
            this.IsValid = this.FindDevice(dev);

            if (!this.IsValid)
            {
                return;
            }

            // Error code 0 opens the device's general error page instead of one specific error.
            if (errorCode == 0)
            {
                this.FindErrorPage();
                return;
            }

            this.FindError(dev, errorCode);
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
        /// <param name="device">The device.</param>
        /// <returns> true</returns>
        private bool FindDevice(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            // Stored for the later strategy lookup in FindError and the library lookup in FindLib.
            this.encodedType = HelpUtilities.GetEncodedType(device);
            if (string.IsNullOrEmpty(this.encodedType))
            {
                return false;
            }

            this.DeviceFileUrl = OEMSettings.HelpAsPDF
                              ? PdfFileReader.Instance.GetPDFFileByEncodedType(this.encodedType)
                              : ChmFileReader.Instance.GetHelpFileByEncodedType(this.encodedType);
            return true;
        }

        /// <summary>
        /// Finds the topic id from device.
        /// </summary>
        /// <param name="searchWord">The search word.</param>
        /// <returns>True, if the TopicId could be found.</returns>
        private bool FindTopicIdFromDevice(string searchWord)
        {
            this.TopicId = OEMSettings.HelpAsPDF
                        ? PdfFileReader.Instance.GetTopicIdFromFbMap(this.DeviceFileUrl, searchWord)
                        : ChmFileReader.Instance.GetTopicIdFromFbMap(this.DeviceFileUrl, searchWord);
            if (this.TopicId != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the module.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="SearchWord">The search word.</param>
        /// <returns>True, if the TopicId could be found.</returns>
        private bool FindModule(IDevice device, string SearchWord)
        {
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (moduleManager != null)
            {
                // ModuleFileUrl holds the last module tried, so after a failed search it may name
                // a file that has no matching topic.
                foreach (var module in moduleManager.GetDeviceModules(device))
                {
                    var encType = HelpUtilities.GetEncodedType(module);
                    this.ModuleFileUrl = OEMSettings.HelpAsPDF
                                      ? PdfFileReader.Instance.GetPDFFileByEncodedType(encType)
                                      : ChmFileReader.Instance.GetHelpFileByEncodedType(encType);
                    if (!string.IsNullOrEmpty(this.ModuleFileUrl))
                    {
                        this.TopicId = OEMSettings.HelpAsPDF
                                    ? PdfFileReader.Instance.GetTopicIdFromFbMap(this.ModuleFileUrl, SearchWord)
                                    : ChmFileReader.Instance.GetTopicIdFromFbMap(this.ModuleFileUrl, SearchWord);
                        if (this.TopicId != 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the lib.
        /// </summary>
        /// <param name="encType">Type of the enc.</param>
        /// <param name="searchWord">The search word.</param>
        private void FindLib(string encType, string searchWord)
        {
            this.LibFileUrl = OEMSettings.HelpAsPDF
                              ? PdfFileReader.Instance.GetPDFFileByDeviceLib(encType)
                              : ChmFileReader.Instance.GetHelpFileByDeviceLib(encType);

            if (string.IsNullOrEmpty(this.LibFileUrl))
            {
                return;
            }

            this.TopicId = OEMSettings.HelpAsPDF
                           ? PdfFileReader.Instance.GetTopicIdFromFbMap(this.LibFileUrl, searchWord)
                           : ChmFileReader.Instance.GetTopicIdFromFbMap(this.LibFileUrl, searchWord);
        }

        /// <summary>
        /// Finds the error.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="errorCode">The error code.</param>
        private void FindError(IDevice device, uint errorCode)
        {
            // The strategy is chosen from the device's encoded type, which FindDevice has already
            // checked to be non-empty, so the provider does not return null here.
            var encodeType = HelpManagerStrategyProvider.DeviceChmStrategy(this.encodedType).GetEncodedTypeForDeviceModule(device, errorCode);
            var topicId = HelpManagerStrategyProvider.DeviceChmStrategy(this.encodedType).GetTopicIdFromErrorCode(device, errorCode);

            if (topicId != null)
            {
                // When no topic id is found the property stays at 0.
                this.TopicId = (int)topicId;
            }

            this.ModuleFileUrl = OEMSettings.HelpAsPDF
                              ? PdfFileReader.Instance.GetPDFFileByEncodedType(encodeType)
                              : ChmFileReader.Instance.GetHelpFileByEncodedType(encodeType);
        }

        /// <summary>
        /// Finds the error page.
        /// </summary>
        private void FindErrorPage()
        {
            if (string.IsNullOrEmpty(this.DeviceFileUrl))
            {
                return;
            }

            // Always uses the compiled help dialog map, even when HelpAsPDF is set.
            var topicId = ChmFileReader.Instance.GetTopicIdFromDialogMap(this.DeviceFileUrl, ErrorDialogRefName);
            this.TopicId = topicId;
        }
    }
}
