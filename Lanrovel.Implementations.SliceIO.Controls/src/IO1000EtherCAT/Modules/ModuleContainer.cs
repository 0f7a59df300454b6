namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.ModuleIdentification;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using Unity;

    /// <summary>
    /// The module container to contains the appropriate module component.
    /// based on the module idendity
    /// </summary>
    public partial class ModuleContainer : UserControl
    {
        #region Fields

        /// <summary>
        /// The module/converter hardware.
        /// </summary>
        private IDeviceModule module;

        /// <summary>
        /// The device, where <see cref="module"/> belongs to.
        /// </summary>
        private IDevice device;

        /// <summary>
        /// The control has been loaded into Main content container
        /// </summary>
        private ModuleBaseControl control;

        /// <summary>
        /// Gets the <see cref="IDescriptionManager" />.
        /// This should be public for auto wire up.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Gets the <see cref="IDeviceModuleManager" />.
        /// This should be public for auto wire up.
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        #endregion

        #region Contructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleContainer" /> class.
        /// </summary>
        public ModuleContainer()
        {
            // Injection fills DescriptionManager and DeviceModuleManager. When SystemManager is
            // not initialised, they stay null.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            this.InitializeComponent();
        }

        #endregion

        #region Method

        /// <summary>
        /// Initializes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Initialize(object context)
        {
            // Any context that is not an IDeviceModule leaves the container empty.
            this.module = context as IDeviceModule;

            if (this.module == null)
            {
                return;
            }

            this.device = this.DeviceModuleManager.GetDevice(module);

            this.LoadModuleControl();
        }

        /// <summary>
        /// Loads the module control.
        /// </summary>
        private void LoadModuleControl()
        {
            // Slots outside 1 to 63 get SlotOutofRangeControl, which shows the offending offset.
            if (this.IsValidSlotOffset())
            {
                ModuleType? moduleType = this.GetModuleType();

                // An unrecognised module code or device family loads nothing.
                if (moduleType == null)
                {
                    return;
                }

                switch (moduleType)
                {
                    // Currently there are no differences in ModuleType 200-206,300-306,308,309,310
                    // and 400-403,500-503,406,408 to add separate class for those
                    case ModuleType.EPMS200:
                    case ModuleType.EPMS201:
                    case ModuleType.EPMS202:
                    case ModuleType.EPMS203:
                    case ModuleType.EPMS204:
                    case ModuleType.EPMS205:
                    case ModuleType.EPMS206:
                    case ModuleType.EPMS300:
                    case ModuleType.EPMS301:
                    case ModuleType.EPMS302:
                    case ModuleType.EPMS303:
                    case ModuleType.EPMS304:
                    case ModuleType.EPMS305:
                    case ModuleType.EPMS306:
                    case ModuleType.EPMS308:
                    case ModuleType.EPMS309:
                    case ModuleType.EPMS310:
                        // The shared control receives the concrete type, so one class can serve
                        // every module in this group.
                        this.control = new EPMS2xx_3xxControl(this.module, moduleType.Value);
                        break;
                    case ModuleType.EPMS207:
                        this.control = new EPMS207Control(this.module);
                        break;
                    case ModuleType.EPMS400:
                    case ModuleType.EPMS401:
                    case ModuleType.EPMS402:
                    case ModuleType.EPMS403:
                    case ModuleType.EPMS500:
                    case ModuleType.EPMS501:
                    case ModuleType.EPMS502:
                    case ModuleType.EPMS503:
                        this.control = new EPMS40x_50xControl(this.module, moduleType.Value);
                        break;
                    case ModuleType.EPMS404:
                        this.control = new EPMS404Control(this.module);
                        break;
                    case ModuleType.EPMS405:
                        this.control = new EPMS405Control(this.module);
                        break;
                    case ModuleType.EPMS406:
                    case ModuleType.EPMS408:
                        this.control = new EPMS40yControl(this.module, moduleType.Value);
                        break;

                    case ModuleType.EPMS600:
                        this.control = new EPMS600Control(this.module);
                        break;
                    case ModuleType.EPMS601:
                        this.control = new EPMS601Control(this.module);
                        break;
                    case ModuleType.EPMS602:
                        this.control = new EPMS602Control(this.module);
                        break;
                    case ModuleType.EPMS603:
                        this.control = new EPMS603Control(this.module);
                        break;
                    case ModuleType.EPMS604:
                        this.control = new EPMS604Control(this.module);
                        break;
                    case ModuleType.EPMS620:
                        this.control = new EPMS620Control(this.module);
                        break;
                    case ModuleType.EPMS640:
                        // EPMS640 and EPMS650 share one control class and are told their type
                        // explicitly.
                        this.control = new EPMS6x0Control(this.module, ModuleType.EPMS640);
                        break;
                    case ModuleType.EPMS650:
                        this.control = new EPMS6x0Control(this.module, ModuleType.EPMS650);
                        break;
                }
            }
            else
            {
                // Slot is out of range
                this.control = new SlotOutofRangeControl(this.module);
            }

            // control stays null when the switch has no case for the resolved type.
            if (control != null)
            {
                this.moduleContainerPanel.Controls.Add(this.control);
            }
        }

        /// <summary>
        /// Clears the parameter subscription.
        /// </summary>
        public void ClearParameterSubscription()
        {
            // Does nothing when no module control was loaded.
            this.control?.ClearParameterSubscription();
        }

        /// <summary>
        /// Initializes the parameter subscription.
        /// </summary>
        public void InitializeParameterSubscription()
        {
            this.control?.InitializeParameterSubscription();
        }

        /// <summary>
        /// Gets the type of the <see cref="module"/>
        /// </summary>
        /// <returns>The enclode <see cref="ModuleType"/> from parsed text</returns>
        /// <remarks>returns null if the value is out of bound</remarks>
        private ModuleType? GetModuleType()
        {
            IModuleIdentification identification = null;
            IDeviceModuleDescription moduleDescription = this.DescriptionManager.GetDescription(this.module);

            // A non-numeric encoded type returns null before any identification table is chosen.
            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int type))
            {
                return null;
            }

            // The device family decides which table translates the module code. Devices of neither
            // family yield null.
            if (this.IsIO1000EtherCAT(this.device))
            {
                identification = new EtherCATModuleIdentification();
            }
            else if (this.IsC550(this.device))
            {
                identification = new C5xxModuleIdentification();
            }

            return identification?.GetModuleType(moduleDescription);
        }

        /// <summary>
        /// Check whether the slot offset no is valid
        /// </summary>
        /// <returns>Boolean value holds the module is valid or not</returns>
        private bool IsValidSlotOffset()
        {
            ISlot slot = this.DeviceModuleManager.GetSlot(this.module);
            int slotNo = slot.Offset;
            // Inclusive range: offsets 0 and 64 are both out of range.
            return slotNo >= 1 && slotNo <= 63;
        }

        /// <summary>
        /// Determines whether the specified device is IO1000EtherCAT.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Is the specified device is device IO1000EtherCAT.</returns>
        private bool IsIO1000EtherCAT(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            IDeviceDescription description = this.DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return false;
            }

            string type = description.Identity.EncodedType;
            // Requires an exact, case-insensitive match on the device's encoded type.
            return !string.IsNullOrEmpty(type) && type.Equals("X130S", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines whether the specified device is C550 (X550, X520, X750).
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Is the specified device is device C550.</returns>
        public bool IsC550(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            // A missing description gives a null type, which returns false.
            string type = this.DescriptionManager.GetDescription(device)?.Identity.EncodedType;

            // A match on the prefix of the encoded type is enough. Anything after those four
            // characters is ignored.
            if (type != null && (type.StartsWith("2550") || type.StartsWith("2520") || type.StartsWith("2750")))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
