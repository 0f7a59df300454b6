namespace Lanrovel.Implementations.SliceIO.Controls
{
    using System;
    using Lanrovel.Engineering;
    using Lanrovel.Implementations.SliceIO.Controls.IO1000Can;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.SliceIO;
    using Lanrovel.Strategies.SliceIO;

    /// <summary>
    /// Tells the slice-I/O stations apart by their descriptions and creates the controls of this
    /// library for them.
    /// </summary>
    [Component]
    internal class SliceIOGuiFactory : ISliceIOGuiFactory, IComponent
    {
        private IDescriptionManager DescriptionManager => SystemManager.GetService<IDescriptionManager>();

        private IDeviceModuleManager DeviceModuleManager => SystemManager.GetService<IDeviceModuleManager>();

        private IDeviceStrategyManager DeviceStrategyManager => SystemManager.GetService<IDeviceStrategyManager>();

        public void StartUp()
        {
        }

        /// <summary>
        /// A station whose description gives it a module data access and that is neither an
        /// EtherCAT station nor a C550.
        /// </summary>
        public bool IsIO1000Can(IDevice device)
        {
            var description = device == null ? null : this.DescriptionManager.GetDescription(device);
            return description != null
                && this.DeviceStrategyManager.GetStrategy<IModuleDataAccess>(description) != null
                && !this.IsIO1000EtherCAT(device)
                && !this.IsC550(device);
        }

        /// <summary>
        /// The encoded type X130S, as the EtherCAT module container tells it.
        /// </summary>
        public bool IsIO1000EtherCAT(IDevice device)
        {
            var type = this.EncodedType(device);
            return !string.IsNullOrEmpty(type) && type.Equals("X130S", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The encoded types 2550, 2520 and 2750 (X550, X520, X750), as the module container tells them.
        /// </summary>
        public bool IsC550(IDevice device)
        {
            var type = this.EncodedType(device);
            return type != null && (type.StartsWith("2550") || type.StartsWith("2520") || type.StartsWith("2750"));
        }

        /// <summary>
        /// The modules list of a CAN station with its grids, or of an EtherCAT station with the
        /// EtherCAT grids.
        /// </summary>
        public ISliceIOAddInControl CreateControl(IDevice device)
        {
            if (this.IsIO1000EtherCAT(device))
            {
                return new ModulesConfiguration { CreateGrid = () => new IO1000EtherCAT.TabPages.ModuleGridControl() };
            }

            return this.IsIO1000Can(device) ? new ModulesConfiguration() : null;
        }

        public ISliceIOModuleAddInControl CreateControl(IDeviceModule module)
        {
            var device = module == null ? null : this.DeviceModuleManager.GetDevice(module);
            if (this.IsIO1000EtherCAT(device))
            {
                return new ModuleConfiguration { CreateGrid = () => new IO1000EtherCAT.TabPages.ModuleGridControl() };
            }

            return this.IsIO1000Can(device) ? new ModuleConfiguration() : null;
        }

        private string EncodedType(IDevice device)
        {
            return device == null ? null : this.DescriptionManager.GetDescription(device)?.Identity?.EncodedType;
        }
    }
}
