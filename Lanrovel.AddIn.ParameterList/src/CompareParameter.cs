/*
 * Decides, one parameter value at a time, whether that value differs from its counterpart on a
 * linked offline device or from its factory default, and returns a new result object on each call.
 * The offline check finds the device that owns the parameter and stops at a device whose
 * connection state is Offline or that has no link. Otherwise it looks up the same parameter id on
 * the linked device and reads it, keeping the reading only if it is verified. Services are
 * resolved lazily: the navigator and device links come from SystemManager.GetService, and the
 * connection and parameter managers come from InjectServices while their fields are null.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.AddIn.ParameterList
{
    [Component]
    public class CompareParameter : ICompareParameter
    {
        #region Properties

        private IParameterManager parameterManager;
        /// <summary>
        /// Static, so the device-links service, once resolved, is shared by every instance and is
        /// never resolved again.
        /// </summary>
        private static IDeviceLinks deviceLinks;
        private IConnectionManager connectionManager;
        private INavigator navigator;
        [Dependency]
        private INavigator Navigator => navigator ?? (navigator = SystemManager.GetService<INavigator>());

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                // Injection runs only while the field is still null; the getter then returns
                // whatever the field holds, which can still be null.
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }
            set => connectionManager = value;
        }

        [Dependency]
        protected static IDeviceLinks DeviceLinks => deviceLinks ?? (deviceLinks = SystemManager.GetService<IDeviceLinks>());

        /// <summary>
        /// Gets or sets the <see cref="IParameterManager"/>.
        /// </summary>
        /// <value>The <see cref="IParameterManager"/>.</value>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterManager;
            }
            set => parameterManager = value;
        }

        /// <summary>
        /// Each read builds a new object, so results from separate calls never share state; the
        /// defaults mean not different, nothing compared and not a settings parameter.
        /// </summary>
        protected CompareParameterResult CompareResultInstance
        {
            get
            {
                return new CompareParameterResult
                {
                    IsDifferent = false,
                    ComparedParameterValue = null,
                    IsSettingsParameter = false
                };
            }
        }

        /// <summary>
        /// Determines if the parameter is in the online project. If so, retrieves the corresponding offline device
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>Null, if no offline device could be found</returns>
        private IDevice GetLinkedOfflineDevice(IParameter parameter)
        {
            // Each guard returns null, so callers treat a missing service, an unknown device, an
            // Offline connection state and an unlinked device all as "no linked device".
            if (DeviceLinks == null)
                return null;

            var device = ParameterManager.GetDevice(parameter);

            if (device == null)
                return null;

            if (ConnectionManager.GetConnectionState(device) == ConnectionState.Offline)
                return null;

            if (!DeviceLinks.HasLink(device))
                return null;

            return DeviceLinks.GetLinkedDevice(device);
        }

        public bool IsSelectedOfflineDevice()
        {
            // If Navigator or its list is null, the lifted comparison null > 0 is false, so the
            // method returns false.
            if (Navigator?.SelectedOfflineDevices?.Count > 0)
            {
                return true;
            }

            return false;
        }

        public IDevice GetSelectedOnlineDevice()
        {
            if (Navigator?.SelectedOnlineDevices?.Count > 0)
            {
                // Only the first selected online device is used, even when several are selected.
                return Navigator?.SelectedOnlineDevices[0];
            }

            return null;
        }

        public bool HasLinkedDevice()
        {
            if (DeviceLinks == null)
                return false;

            var onlineDevice = GetSelectedOnlineDevice();

            // when no device is selected
            if (onlineDevice == null)
                return false;

            return DeviceLinks.HasLink(onlineDevice);
        }

        private IParameterResult GetParameterFromLinkedOfflineDevice(IDevice linkedOfflineDevice, IParameter parameter)
        {
            if ((linkedOfflineDevice == null) || (parameter == null))
            {
                return null;
            }

            // The counterpart is matched by parameter id on the linked device, not by object
            // identity.
            var offlineParameter = ParameterManager.GetParameter(linkedOfflineDevice, parameter.Id);
            if (offlineParameter == null)
            {
                return null;
            }

            var parameterResult = ParameterManager.Read(offlineParameter);

            // An unverified reading from the offline device is discarded, so the caller reports no
            // comparison rather than comparing against it.
            if (parameterResult.ParameterValue.IsVerified)
            {
                return parameterResult;
            }

            return null;
        }

        public ICompareParameterResult CompareOffineParameter(IParameterValue parameterValue)
        {
            var result = CompareResultInstance;
            if (parameterValue == null || parameterValue.Parameter == null)
            {
                return result;
            }

            var parameter = parameterValue.Parameter;
            // Only writable, downloadable parameters count as settings parameters, and the flag
            // stays true even when no linked device or offline value is found.
            if (parameter.Attributes.HasWriteAccess() && parameter.Attributes.IsDownloadable())
            {
                result.IsSettingsParameter = true;

                var linkedOfflineDevice = GetLinkedOfflineDevice(parameterValue.Parameter);
                // just return if no offile device is linked
                if (linkedOfflineDevice != null)
                {
                    // Is the parameter value in the offline project other than the current online parameter value?
                    var offlineParameterResult = GetParameterFromLinkedOfflineDevice(linkedOfflineDevice, parameter);
                    if ((offlineParameterResult != null) && (offlineParameterResult.ParameterValue != null) && offlineParameterResult.ParameterValue.IsVerified)
                    {
                        result.ComparedParameterValue = offlineParameterResult.ParameterValue;
                        // A type or unit mismatch alone makes the values different; for example,
                        // the same number 5 with a changed unit is reported as different even
                        // though Compare might return 0.
                        result.IsDifferent = parameterValue.Parameter.ValueDataType != offlineParameterResult.ParameterValue.Parameter.ValueDataType
                            || parameterValue.Parameter.Unit != offlineParameterResult.ParameterValue.Parameter.Unit
                            || parameterValue.Compare(offlineParameterResult.ParameterValue) != 0;
                        return result;
                    }
                }
            }

            return result;
        }
                
        public ICompareParameterResult CompareFactoryParameter(IParameterValue parameterValue)
        {
            var result = CompareResultInstance;
            // When parameterValue is null, the null-conditional access leaves parameter null, so
            // the first test already covers both cases.
            var parameter = parameterValue?.Parameter;
            if (parameter == null || parameterValue == null)
            {
                return result;
            }

            var defaultValue = parameter.DefaultValue;
            if (parameter == null || defaultValue == null)
            {
                return result;
            }

            // The default value is reported even when no difference is computed; IsDifferent stays
            // false unless the parameter is writable and its default is verified.
            result.ComparedParameterValue = defaultValue;

            // Is the default value different to the parameter value?
            if (parameter.Attributes.HasWriteAccess() && parameter.DefaultValue.IsVerified)
            {
                result.IsDifferent = parameterValue.Compare(defaultValue) != 0;
            }

            return result;
        }
        #endregion

    }
}
