using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.MonitorWindowManager
{
    /// <summary>
    /// Implementation of IDataElement for storing parameters in an ProjectElement.
    /// </summary>
    public class MonitorDataElement : IDataElement
    {
        /// <summary>
        /// MonitorConfiguration.
        /// </summary>
        private List<ParameterId> parameterIds;

        /// <summary>
        /// Returns the <see cref="IDataElement"/> instance for the given device.
        /// </summary>
        /// <param name="device">Device instance</param>
        /// <returns>The element instance.</returns>
        public static MonitorDataElement GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>().GetDataElement<MonitorDataElement>(device);
        }

        /// <inheritdoc/>
        public void Initialize(IProjectElement projectElement)
        {
        }

        /// <summary>
        /// Adds a parameter to this element.
        /// </summary>
        /// <param name="parameters">ParameterID collections.</param>
        public void StoreParameters(IEnumerable<IParameter> parameters)
        {
            // Before the first GetParameters call the list is null; it is created here so the
            // given parameters are kept instead of the default configuration.
            if (parameterIds == null)
            {
                parameterIds = new List<ParameterId>();
            }

            // The list is replaced, not merged, so the stored order is exactly the order of the
            // given parameters, and an empty input leaves an empty list.
            parameterIds.Clear();

            foreach (var parameter in parameters)
            {
                parameterIds.Add(parameter.Id);
            }
        }

        /// <summary>
        /// Fetches the parameters for the specified device.
        /// </summary>
        /// <param name="device">Device that the parameters belong to.</param>
        /// <returns>List of all parameters.</returns>
        public IEnumerable<IParameter> GetParameters(IDevice device)
        {
            if (parameterIds == null)
            {
                // The list is built lazily, once, from the device description; later calls return
                // the stored IDs even if the description changes.
                parameterIds = CreateMonitorConfiguration(device);
            }

            var parameters = new List<IParameter>(parameterIds.Count);
            IParameterManager service = SystemManager.GetService<IParameterManager>();

            foreach (var id in parameterIds)
            {
                // One entry per stored ID, in stored order; a lookup that fails is added as
                // whatever GetParameter returns, so the result count always equals the ID count.
                parameters.Add(service.GetParameter(device, id));
            }

            return parameters;
        }

        /// <summary>
        /// Creates default monitor configuration from lxd file
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>List of Parameters</returns>
        private static List<ParameterId> CreateMonitorConfiguration(IDevice device)
        {
            var parameters = new List<ParameterId>();
            var ldxDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            var lxdDevice = ldxDescriptionManager.GetLxd(device);

            // With no description or no monitor section the default is an empty list, which is
            // still cached and not rebuilt on the next call.
            if (lxdDevice != null && lxdDevice.MonitorWindowsConfiguration != null)
            {
                foreach (var ldxCodeMonitor in lxdDevice.MonitorWindowsConfiguration.CodeMonitors)
                {
                    // Code monitors come first, then object monitors, so the default window lists
                    // all code entries before any index entries.
                    parameters.Add(new CodeId(ldxCodeMonitor.Number, ldxCodeMonitor.SubCode));
                }

                foreach (var ldxObjectMonitor in lxdDevice.MonitorWindowsConfiguration.ObjectMonitors)
                {
                    parameters.Add(new IndexId(ldxObjectMonitor.Index, ldxObjectMonitor.SubIndex));
                }
            }

            return parameters;
        }
    }
}
