/*
 * Supplies the modules configuration page and two function extensions for devices the GUI factory
 * recognises as IO1000 CAN or IO1000 EtherCAT. StartUpAddIn registers this object as a function
 * strategy factory. The host then asks GetControlDescriptions for pages, calls GetControl to build
 * a page, and passes the page back to ReleaseAddInControl. The single control description is
 * created on first use and cached, and GetControl only answers for that cached instance, so
 * GetControlDescriptions must have run before GetControl can return a control.
 */
using Lanrovel.AddIn.SliceIO.DeviceView.FunctionExtensions;
using Lanrovel.Engineering;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Gui.Information;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.SliceIO;
using Unity;

namespace Lanrovel.AddIn.SliceIO.DeviceView
{
    public class DeviceViewAddIn : IAddIn, IFunctionStrategyFactory
    {
        /// <summary>
        /// Created once by the add-in manager and then shared by every qualifying device, and
        /// GetControl compares against it by reference.
        /// </summary>
        private IAddInControlDescription modulesConfigurationControlDescription;
        private ISliceIOGuiFactory guiFactory = null;

        [Dependency]
        public ISliceIOGuiFactory GuiFactory
        {
            // Resolved lazily: the first read without a factory asks SystemManager to inject
            // services into this instance so the Dependency-marked setter can supply it, and if it
            // stays null, null is returned.
            get
            {
                if (guiFactory == null)
                {
                    SystemManager.InjectServices(this);
                }
                return guiFactory;
            }
            set
            {
                guiFactory = value;
            }
        }

        public void StartUpAddIn()
        {
            // Without this registration the host does not call GetFunctionStrategy, so no
            // extensions are handed out.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(this);
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            IDevice device = context as IDevice;
            // Non-device contexts and devices of other types get no pages, and this is signalled
            // by null rather than an empty collection.
            if (device == null)
                return null;

          
            if (GuiFactory.IsIO1000Can(device) ||
                GuiFactory.IsIO1000EtherCAT(device))
            {
                if (modulesConfigurationControlDescription == null)
                {
                    IAddInManager s = SystemManager.GetService<IAddInManager>();
                    modulesConfigurationControlDescription = s.CreateAddInControlDescription(
                    this,
                    "Lanrovel.IO1000.ModulesConfiguration",
                    Properties.Resources.Modules,
                     3000);
                }
                return new ReadOnlyCollection<IAddInControlDescription>(modulesConfigurationControlDescription);
            }
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // A description from another add-in, or any description other than the cached one,
            // yields null.
            if (controlDescription.AddIn != this)
                return null;
            if (controlDescription == modulesConfigurationControlDescription)
            {
                IDevice device = context as IDevice;
                if (device != null)
                {
                    ISliceIOAddInControl moduleGui = GuiFactory.CreateControl(device);
                    // A null control from the factory is returned as null without being
                    // initialised.
                    if (moduleGui != null)
                    {
                        moduleGui.Initialize(controlDescription, device);
                    }
                    return moduleGui;
                }
            }
            return null;
        }


        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            ISliceIOAddInControl sliceIOAddInControl = addInControl as ISliceIOAddInControl;
            // Controls that are not of this type are left alone rather than disposed.
            if (sliceIOAddInControl != null)
            {
                sliceIOAddInControl.Dispose();
            }
        }

        public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
        {
            IDevice device = context as IDevice;
            // For a non-device context, device is null here and is passed unchanged to both
            // checks.
            if (!GuiFactory.IsIO1000Can(device) &&
                !GuiFactory.IsIO1000EtherCAT(device))
                return null;

            // Requested types are matched exactly, so a derived or base interface yields null.
            if (typeof(TStrategyType) == typeof(IDeviceDescriptionStatusExtension))
            {
                return new DeviceDescriptionStatusExtension() { Device = device } as TStrategyType;
            }
            if (typeof(TStrategyType) == typeof(Lanrovel.FunctionExtensions.ParameterMenu.IParameterMenuExtension))
            {
                return new ParameterMenuExtension() as TStrategyType;
            }
            return null;
        }
    }
}
