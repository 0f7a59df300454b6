/*
 * Works out which parameters make up a device's user menu, and whether that menu is supported or
 * should be refreshed when shown. A connected device is served only by its device-level user menu
 * strategy. An offline device first uses a registered function extension and falls back to the
 * device strategy. Parameter IDs returned by whichever source answers are turned into parameter
 * objects through the parameter manager. The three service properties fill themselves on first
 * read.
 */
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.UserMenu;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.UserMenu;
using Unity;
using IUserMenuStrategy = Lanrovel.Strategies.UserMenu.IUserMenu;

namespace Lanrovel.Implementations.UserMenu
{
    [Component]
    public class UserMenuComponent : IUserMenu, IComponent
    {
        #region 3 - Resolutions

        private IParameterManager parameterManager;

        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                // While the field is still null, InjectServices is asked to populate this
                // instance's Dependency setters. If injection leaves the field null, the getter
                // returns null. The other two service getters follow the same pattern.
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                parameterManager = value;
            }
        }

        private IConnectionManager connectionManager;

        [Dependency]
        public IConnectionManager ConnectionManager 
        { 
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set
            {
                connectionManager = value;
            }
        }

        private IDeviceStrategyManager deviceStrategyManager;

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceStrategyManager;
            }
            set
            {
                deviceStrategyManager = value;
            }
        }

        #endregion
        #region 5 - IUserMenu

        /// <summary>
        /// Check if userMenu is supported
        /// </summary>
        public bool SupportsUserMenu(Model.Device.IDevice device)
        {
            // Any connection state other than Offline counts as online, so only the device
            // strategy decides support here.
            if (this.IsOnline(device))
            {
                if (this.DeviceStrategyManager.GetStrategy<IUserMenuStrategy>(device) != null)
                {
                    return true;
                }
            }
            else
            {
                // When offline, either source makes the menu supported: the function extension is
                // checked first, then the device strategy.
                if (SystemManager.FunctionStrategyManager.GetFunctionStrategy<IUserMenuFunctionExtension>(device) != null)
                {
                    return true;
                }

                if (this.DeviceStrategyManager.GetStrategy<IUserMenuStrategy>(device) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the parameters for the user menu/quick access/hotspot
        /// </summary>
        public ReadOnlyCollection<Model.Parameter.IParameter> GetParameters(Model.Device.IDevice device)
        {
            // Stays empty when no source answers or no ID resolves, so callers get an empty
            // collection rather than null.
            System.Collections.ObjectModel.Collection<Model.Parameter.IParameter> parameter = new System.Collections.ObjectModel.Collection<Model.Parameter.IParameter>();

            // list of parameterIDs for the user menu/quick access/hotspot
            ReadOnlyCollection<Model.Parameter.ParameterId> parameterIds = null;

            if (this.IsOnline(device))
            {
                IUserMenuStrategy userMenu = this.DeviceStrategyManager.GetStrategy<IUserMenuStrategy>(device);

                if (userMenu != null)
                {
                    // When online, a registered function extension is ignored even if it exists.
                    parameterIds = userMenu.ReadUserMenu();
                }
            }
            else
            {
                IUserMenuFunctionExtension userMenuStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IUserMenuFunctionExtension>(device);

                if (userMenuStrategy != null)
                {
                    parameterIds = userMenuStrategy.ReadUserMenu();
                }
                else
                {
                    // Reached only when no function extension is registered, matching the offline
                    // order in SupportsUserMenu.
                    IUserMenuStrategy userMenu = this.DeviceStrategyManager.GetStrategy<IUserMenuStrategy>(device);

                    if (userMenu != null)
                    {
                        parameterIds = userMenu.ReadUserMenu();
                    }
                }
            }

            if (parameterIds != null)
            {
                foreach (Model.Parameter.ParameterId parameterId in parameterIds)
                {
                    // IDs the parameter manager cannot resolve are skipped, so the result can be
                    // shorter than the ID list. The ID order is kept, and a repeated ID adds its
                    // parameter again.
                    Model.Parameter.IParameter  para = this.ParameterManager.GetParameter(device,  parameterId);

                    if (para != null)
                    {
                        parameter.Add(para);
                    }
                }
            }

            return new ReadOnlyCollection<Model.Parameter.IParameter>(parameter);
        }

        /// <summary>
        /// Gets whether refresh is needed or not.
        /// </summary>
        public bool RefreshUserMenuOnShow(Model.Device.IDevice device)
        {
            // Unlike the other queries, this ignores the connection state and the function
            // extension, and looks only at the device strategy.
            IUserMenuStrategy userMenuStrategy = this.DeviceStrategyManager.GetStrategy<IUserMenuStrategy>(device);

            // With no device strategy the answer is false, so a device without one is never
            // refreshed on show.
            return userMenuStrategy != null && userMenuStrategy.RefreshUserMenuOnShow;
        }

        #endregion

        #region 11 - from IComponent

        /// <summary>
        /// Does nothing; the services are resolved lazily by the property getters.
        /// </summary>
        public void StartUp()
        {
        }
        #endregion

        #region 113 - Helpers

        private bool IsOnline(Model.Device.IDevice device)
        {
            // For example, a device reported as Offline gives false, and any other reported state
            // gives true.
            return this.ConnectionManager.GetConnectionState(device) != Model.ConnectionManager.ConnectionState.Offline;
        }

        #endregion 
    }
}
