using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Strategies.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    #region DeviceStrategyManager

    /// <summary>
    /// Finds the strategy implementations named in a device's LXD description and binds each found
    /// instance to its device and connection.
    /// </summary>
    [Component]
    internal class DeviceStrategyManager : IDeviceStrategyManager
    {
        #region constructor

        #region DeviceStrategyManager

        public DeviceStrategyManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #endregion

        #region services

        #region ConnectionManager

        /// <summary>
        /// Gets or sets the ConnectionManager.
        /// </summary>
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
                this.connectionManager = value;
            }
        }

        #endregion

        #region DescriptionManager

        /// <summary>
        /// Gets or sets the DescriptionManager.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.descriptionManager;
            }
            set
            {
                this.descriptionManager = value;
            }
        }

        #endregion

        #endregion

        #region implementation of IDeviceStrategyManager

        /// <summary>
        /// Gets the strategy instance of the specified type for the FirstMatching definition file, in this case 
        /// loaded with the device via LXD file
        /// </summary>
        /// <typeparam name="TStrategyType">Type of the strategy.</typeparam>
        /// <param name="device">The device.</param>
        /// <returns>
        /// Returns the device strategy instance for the IDevice object if one exists, otherwise null.
        /// </returns>
        public TStrategyType GetStrategy<TStrategyType>(IDevice device) where TStrategyType : class
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            // The description from the description manager is cast to LxdDeviceDescription; any
            // other kind throws InvalidCastException.
            TStrategyType result = GetStrategy<TStrategyType>((LxdDeviceDescription)this.DescriptionManager.GetDescription(device));

            // The same device and connection binding is applied in both device overloads, so a
            // strategy from either is ready for use on that device.
            if (result != null)
            {
                IDeviceStrategy deviceStrategy = result as IDeviceStrategy;
                if (deviceStrategy != null)
                {
                    deviceStrategy.Device = device;
                }

                IConnectionStrategy deviceConnectionStrategy = result as IConnectionStrategy;
                if (deviceConnectionStrategy != null)
                {
                    deviceConnectionStrategy.Connection = ConnectionManager.GetConnection(device);
                }
            }

            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Gets the strategy instance of the specified type with the specified name.
        /// </summary>
        /// <typeparam name="TStrategyType">Type of the strategy.</typeparam>
        /// <param name="device">The device.</param>
        /// <param name="strategyName">Name of the strategy.</param>
        /// <returns>
        /// Returns the strategy instance of the device for the specified device if one exists, otherwise null.
        /// </returns>
        public TStrategyType GetStrategy<TStrategyType>(IDevice device, string strategyName) where TStrategyType : class
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            // An empty name is rejected like a null one, both with ArgumentNullException.
            if (string.IsNullOrEmpty(strategyName))
            {
                throw new ArgumentNullException("strategyName");
            }
            // Looked up by name alone, without consulting the device's description, so any
            // registered strategy of that type can be returned.
            TStrategyType result = SystemManager.GetStrategy<TStrategyType>(strategyName);

            if (result != null)
            {
                IDeviceStrategy deviceStrategy = result as IDeviceStrategy;
                if (deviceStrategy != null)
                {
                    deviceStrategy.Device = device;
                }

                IConnectionStrategy deviceConnectionStrategy = result as IConnectionStrategy;
                if (deviceConnectionStrategy != null)
                {
                    deviceConnectionStrategy.Connection = ConnectionManager.GetConnection(device);
                }
            }

            this.tracing.LeaveService(result);
            return result;
        }


        /// <summary>
        /// Gets the strategy instance of the specified type for the specified device description.
        /// </summary>
        /// <typeparam name="TStrategyType">Type of the strategy.</typeparam>
        /// <param name="deviceDescription">The device description.</param>
        /// <returns>
        /// Returns the strategy instance of the device description for the specified device description if one exists, otherwise null.
        /// </returns>
        public TStrategyType GetStrategy<TStrategyType>(IDeviceDescription deviceDescription) where TStrategyType : class
        {
            this.tracing.EnterService(deviceDescription);
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }
            // This overload returns the strategy without binding a device or connection, since
            // none is known here.
            TStrategyType result = GetStrategy<TStrategyType>((LxdDeviceDescription)deviceDescription);
            this.tracing.LeaveService(result);
            return result;
        }

        private static TStrategyType GetStrategy<TStrategyType>(LxdDeviceDescription lxdDeviceDescription) where TStrategyType : class
        {
            if (lxdDeviceDescription == null)
            {
                throw new ArgumentNullException("lxdDeviceDescription");
            }
            TStrategyType result = default(TStrategyType);
            // The names are tried in the order the description gives; the first one that resolves
            // to an instance wins.
            IList<string> strategyImplementationNames = lxdDeviceDescription.GetStrategyImplementationNames(typeof(TStrategyType));
            // When the description names no implementation for the type, or none resolves, the
            // result is null.
            if (strategyImplementationNames != null)
            {
                foreach (string strategyImplementationName in strategyImplementationNames)
                {
                    result = SystemManager.GetStrategy<TStrategyType>(strategyImplementationName);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        #endregion

        #region fields

        private readonly ITracing tracing;
        private IConnectionManager connectionManager;
        private IDescriptionManager descriptionManager;

        #endregion
    }

    #endregion
}
