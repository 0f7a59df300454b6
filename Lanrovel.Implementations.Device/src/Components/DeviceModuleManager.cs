using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;
using Unity;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.Device.Components
{
    #region DeviceModuleManager

    /// <summary>
    /// Component that lists slots and modules of a device and inserts new modules into slots.
    /// </summary>
    [Component]
    internal class DeviceModuleManager : IDeviceModuleManager
    {
        #region constructor

        #region DeviceModuleManager

        public DeviceModuleManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #endregion

        #region services

        #region ProjectManager

        /// <summary>
        /// Gets or sets the ProjectManager.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                if (this.projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.projectManager;
            }
            set
            {
                this.projectManager = value;
            }
        }

        #endregion

        #region ObjectFactory

        /// <summary>
        /// Gets or sets the ObjectFactory.
        /// </summary>
        [Dependency]
        public IObjectFactory ObjectFactory
        {
            get
            {
                if (this.objectFactory == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.objectFactory;
            }
            set
            {
                this.objectFactory = value;
            }
        }

        #endregion

        #endregion

        #region IDeviceModuleManager implementation

        #region GetDeviceModules

        /// <summary>
        /// Gets all device modules for from a device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Returns a list of all device modules of the device.</returns>
        public ReadOnlyCollection<IDeviceModule> GetDeviceModules(IDevice device)
        {
            this.tracing.EnterService(device);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The false argument limits the lookup as the project manager defines it, rather than
            // the full search used for devices.
            ReadOnlyCollection<IDeviceModule> list = this.ProjectManager.GetElementsByType<IDeviceModule>(device, false);

            this.tracing.LeaveService(list);
            return new ReadOnlyCollection<IDeviceModule>(list);
        }

        #endregion

        #region GetDeviceModule

        /// <summary>
        /// Gets the device module inserted in the specified <see cref="Slot"/>.
        /// </summary>
        /// <param name="slot">The slot to get the inserted device module from.</param>
        /// <returns>The device module inserted into the specifed slot or null, if no device module is inserted.</returns>
        public IDeviceModule GetDeviceModule(ISlot slot)
        {
            this.tracing.EnterService(slot);

            if(slot == null)
            {
                throw new ArgumentNullException("slot");
            }

            // The cast throws for any ISlot that is not this assembly's Slot.
            IDeviceModule result = ((Slot)slot).AssignedDeviceModule;

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion

        #region GetSlots

        /// <summary>
        /// Gets all slots of a device.
        /// </summary>
        /// <param name="device">The device to get the slots from.</param>
        /// <returns>A list containing all the slots of the device</returns>
        public ReadOnlyCollection<ISlot> GetSlots(IDevice device)
        {
            this.tracing.EnterService(device);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The collection wraps the device's live slot list, so later changes to that list show
            // through it.
            List<ISlot> slots = DeviceDataElement.GetInstance(device).Slots;

            this.tracing.LeaveService(slots);
            return new ReadOnlyCollection<ISlot>(slots);
        }

        #endregion

        #region GetSlot(IDevice, string)

        /// <summary>
        /// Gets a specifc slot of a device by its id.
        /// </summary>
        /// <param name="device">The device to get the slot from.</param>
        /// <param name="id">The id of the slot.</param>
        /// <returns>Returns the slot with the specified id the device, or null, if no slot with that id exists.</returns>
        public ISlot GetSlot(IDevice device, string id)
        {
            this.tracing.EnterService(device, id);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }
            if(id == null)
            {
                throw new ArgumentNullException("id");
            }

            ISlot result = null;
            foreach(ISlot s in DeviceDataElement.GetInstance(device).Slots)
            {
                // The first slot with a matching id is returned, compared by ordinal string
                // equality; duplicate ids after it are never reached.
                if(s.Id == id)
                {
                    result = s;
                    break;
                }
            }

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion

        #region GetSlot(IDeviceModule)

        /// <summary>
        /// Gets the slot of the device a device module is inserted in.
        /// </summary>
        /// <param name="deviceModule">The device module to get the slot for.</param>
        /// <returns>Returns the slot the inserted device module uses or null, if the device module is not whithin any device.</returns>
        public ISlot GetSlot(IDeviceModule deviceModule)
        {
            this.tracing.EnterService(deviceModule);

            if(deviceModule == null)
            {
                throw new ArgumentNullException("deviceModule");
            }

            // For a module without a device parent this is null, and the lookup on the next lines
            // is then made with a null device.
            IDevice device = this.ProjectManager.GetParent(deviceModule) as IDevice;
            DeviceModuleDataElement dmDataElement = DeviceModuleDataElement.GetInstance(deviceModule);
            string slotId = dmDataElement.AssignedSlotId;
            ISlot result = DeviceDataElement.GetInstance(device).GetSlot(slotId);

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion

        #region GetDevice

        /// <summary>
        /// Gets the Device this DeviceModule is inserted in.
        /// </summary>
        /// <param name="deviceModule">The DeviceModule to get the Device from</param>
        /// <returns>Returns the Device this DeviceModule is inserted in or null, if the DeviceModule is not inserted.</returns>
        public IDevice GetDevice(IDeviceModule deviceModule)
        {
            this.tracing.EnterService(deviceModule);

            if(deviceModule == null)
            {
                throw new ArgumentNullException("deviceModule");
            }

            IDevice result = this.ProjectManager.GetParent(deviceModule) as IDevice;

            this.tracing.LeaveService(result);
            return result;
        }

        #endregion

        #region InsertDeviceModule

        /// <summary>
        /// Inserts a device module in the specified slot.
        /// </summary>
        /// <param name="description">The description of the device module to insert.</param>
        /// <param name="slot">The slot to insert the new device module in.</param>
        /// <exception cref="ArgumentNullException">Either parameter is null.</exception> 
        /// <exception cref="DeviceModuleNotSupportedBySlotException">The device module cannot be inserted in the specified slot.</exception>
        /// <exception cref="SlotOccupiedException">The slot is already used by another device module.</exception>
        public IDeviceModule InsertDeviceModule(IDeviceModuleDescription description, ISlot slot)
        {
            this.tracing.EnterService(description, slot);

            if(description == null)
            {
                throw new ArgumentNullException("description");
            }
            if(slot == null)
            {
                throw new ArgumentNullException("slot");
            }

            // Only LXD module descriptions and this assembly's Slot are accepted; other types
            // throw InvalidCastException.
            LxdDeviceModuleDescription lxdDeviceModuleDescription = (LxdDeviceModuleDescription) description;
            if(lxdDeviceModuleDescription.IsPreview)
            {
                lxdDeviceModuleDescription.ResolvePreview();
            }
            Slot s = (Slot)slot;

            IDeviceModule deviceModule =  this.ObjectFactory.CreateDeviceModule(lxdDeviceModuleDescription.LxdDeviceModuleBase);
            // The slot records its module before the module is inserted under the device, so
            // handlers reacting to the insert already see the slot occupied.
            s.AssignedDeviceModule = deviceModule;

            this.ProjectManager.Insert(s.Device, deviceModule);

            DescriptionDataElement.GetInstance(deviceModule).Description = description;
            // The slot link is made last, after the insert, so GetSlot(IDeviceModule) cannot
            // resolve this module until insertion is complete.
            DeviceModuleDataElement.GetInstance(deviceModule).AssignSlot(slot);

            this.tracing.LeaveService(deviceModule);
            return deviceModule;
        }
        #endregion

        #endregion

        #region fields
        private readonly ITracing tracing;
        private IProjectManager projectManager;
        private IObjectFactory objectFactory;
        #endregion
    }

    #endregion
}
