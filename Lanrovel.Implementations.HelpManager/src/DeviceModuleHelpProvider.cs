namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Implementations.HelpManager.FileReading;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.HelpManager;

    /// <summary>
    /// Provides Help for DeviceModules
    /// </summary>
    internal class DeviceModuleHelpProvider : IHelpProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModuleHelpProvider"/> class.
        /// </summary>
        /// <param name="devMod">The device module.</param>
        public DeviceModuleHelpProvider(IDeviceModule devMod)
        {
            // With a null module the provider keeps its defaults, so IsValid stays false and every
            // URL stays null.
            if (devMod == null)
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceModuleDetail;
            // Validity depends only on the owning device; ModuleFileUrl is set first but may still
            // be null or empty when this returns true.
            this.IsValid = this.FindDeviceModule(devMod);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModuleHelpProvider" /> class.
        /// </summary>
        /// <param name="devMod">The dev mod.</param>
        /// <param name="topicId">The topic identifier.</param>
        public DeviceModuleHelpProvider(IDeviceModule devMod, int topicId)
        {
            if (devMod == null)
            {
                return;
            }

            this.GetHelpCaller = HelpCaller.DeviceModuleDetail;
            this.IsValid = this.FindDeviceModule(devMod);
            // The topic id is stored even when FindDeviceModule returned false.
            this.TopicId = topicId;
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

        private bool FindDeviceModule(IDeviceModule deviceModule)
        {
            var encType = HelpUtilities.GetEncodedType(deviceModule);
            // The HelpAsPDF setting picks the PDF or compiled help reader; every lookup in these
            // providers follows the same switch.
            this.ModuleFileUrl = OEMSettings.HelpAsPDF
                              ? PdfFileReader.Instance.GetPDFFileByEncodedType(encType)
                              : ChmFileReader.Instance.GetHelpFileByEncodedType(encType);
            var device = SystemManager.GetService<IDeviceModuleManager>().GetDevice(deviceModule);
            return this.FindDevice(device);
        }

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

            var encType = HelpUtilities.GetEncodedType(device);

            // A device without an encoded type makes the provider invalid, because no help file
            // can be named.
            if (string.IsNullOrEmpty(encType))
            {
                return false;
            }

            this.DeviceFileUrl = OEMSettings.HelpAsPDF
                              ? PdfFileReader.Instance.GetPDFFileByEncodedType(encType)
                              : ChmFileReader.Instance.GetHelpFileByEncodedType(encType);

            return true;
        }
    }
}
