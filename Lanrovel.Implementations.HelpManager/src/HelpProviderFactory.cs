namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using System;
    using System.Collections.ObjectModel;

    using Lanrovel.Engineering;
    using Lanrovel.Implementations.HelpManager.FileReading;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.HelpManager;
    using Lanrovel.Services.HelpManager.Utilities;

    /// <summary>
    /// Used to get the HelpProviders
    /// </summary>
    [Component]
    internal class HelpProviderFactory : IHelpProviderFactory, IComponent
    {
        /// <summary>
        /// HelpApplicationParameterProviders.
        /// </summary>
        readonly Collection<IHelpApplicationParameterProvider> helpApplicationParameterProviders = new Collection<IHelpApplicationParameterProvider>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpProviderFactory"/> class.
        /// </summary>
        public HelpProviderFactory()
        {
            // Subscribes once per instance and never unsubscribes, so the static event keeps this
            // factory alive.
            this.Initialize();
        }

        private void Initialize()
        {
            CultureSettings.LanguageChanged += this.HelpManager_LanguageChanged;
        }

        /// <summary>
        /// Switches the compiled help file culture when the UI language changes; the PDF reader is
        /// not told.
        /// </summary>
        private void HelpManager_LanguageChanged(object sender, EventArgs e)
        {
            ChmFileReader.Instance.SetCurrentHelpFileCulture();
        }

        /// <summary>
        /// Starts up.
        /// </summary>
        public void StartUp()
        {
            SystemManager.InjectServices(this);
        }

        /// <summary>
        /// Gets the registered help application parameter provider.
        /// </summary>
        /// <value>
        /// The registered help application parameter provider.
        /// </value>
        public Collection<IHelpApplicationParameterProvider> RegisteredHelpApplicationParameterProvider
        {
            get
            {
                return this.helpApplicationParameterProviders;
            }
        }

        /// <summary>
        /// Registers the specified help application parameter provider.
        /// </summary>
        /// <param name="helpApplicationParameterProvider">The help application parameter provider.</param>
        public void Register(IHelpApplicationParameterProvider helpApplicationParameterProvider)
        {
            // Duplicates are ignored, so each provider is kept at most once in registration order.
            if (!this.helpApplicationParameterProviders.Contains(helpApplicationParameterProvider))
            {
                this.helpApplicationParameterProviders.Add(helpApplicationParameterProvider);
            }
        }

        /// <summary>
        /// Uns the register.
        /// </summary>
        /// <param name="helpApplicationParameterProvider">The help application parameter provider.</param>
        public void UnRegister(IHelpApplicationParameterProvider helpApplicationParameterProvider)
        {
            if (this.helpApplicationParameterProviders.Contains(helpApplicationParameterProvider))
            {
                this.helpApplicationParameterProviders.Remove(helpApplicationParameterProvider);
            }
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetDeviceHelpProvider(IDevice device)
        {
            return new DeviceHelpProvider(device);
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetParameterHelpProvider(IParameter parameter)
        {
            return new ParameterHelpProvider(parameter);
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="deviceModule">The device module.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule)
        {
            return new DeviceModuleHelpProvider(deviceModule);
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="keyword">The keyword to search in the help index.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetDeviceHelpProvider(IDevice device, string keyword)
        {
            return new DeviceHelpProvider(device, keyword);
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="topicId">The Topic id to search in the help index.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetDeviceHelpProvider(IDevice device, int topicId)
        {
            return new DeviceHelpProvider(device, topicId);
        }

        /// <summary>
        /// Gets the help provider.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="errorcode">The error code to search in the help index.</param>
        /// <returns>
        /// IHelpProvider
        /// </returns>
        public IHelpProvider GetDeviceHelpProvider(IDevice device, uint errorcode)
        {
            return new DeviceHelpProvider(device, errorcode);
        }

        /// <summary>
        /// Gets the device module help provider.
        /// </summary>
        /// <param name="deviceModule">The module.</param>
        /// <param name="topicId">The help topic identifier.</param>
        /// <returns>
        /// A device module helpProvider.
        /// </returns>
        public IHelpProvider GetDeviceModuleHelpProvider(IDeviceModule deviceModule, int topicId)
        {
            return new DeviceModuleHelpProvider(deviceModule, topicId);
        }
    }
}
