using Lanrovel.Engineering;
using System;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ServiceDataUpload;
using Lanrovel.Strategies.ServiceDataUpload;
using Unity;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Lanrovel.Implementations.ServiceDataUpload
{
    /// <summary>
    /// This is the service implementation of the service data upload.
    /// </summary>
    [Component]
    public class ServiceDataUploadComponent : IServiceDataUpload
    {
        #region Private Fields

        private readonly ITracing _tracing;
        private IParameterFileManager _parameterFileManager;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDataUploadComponent"/> class.
        /// </summary>
        public ServiceDataUploadComponent()
        {
            _tracing = SystemManager.GetTracing(this);
        }
        #endregion

        #region IServiceDataUpload Members

        /// <summary>
        /// Access to the parameter file manager to open service data files or write service data files.
        /// </summary>
        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                // The Dependency property is filled on first access by injecting services into
                // this instance.
                if (_parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return _parameterFileManager;
            }
            set { _parameterFileManager = value; }
        }

       
        /// <summary>
        /// Checks if the given device has a service data upload.
        /// </summary>
        /// <param name="device">The device to check.</param>
        /// <returns><c>true</c> if the given device has a service data upload; otherwise <c>false</c>.</returns>
        public bool HasServiceDataUpload(IDevice device)
        {
            _tracing.EnterService(device);
            LogbookReader reader = new LogbookReader(device);
            // Service data is available if any one source exists: a device logbook strategy, a
            // logbook function extension, or identification parameters; they are checked in that
            // order.
            if (reader.HasStrategy)
            {
                _tracing.LeaveService(true);
                return true;
            }
            if (SystemManager.FunctionStrategyManager.GetFunctionStrategy<ILogbookFunctionExtension>(device) != null)
            {
                _tracing.LeaveService(true);
                return true;
            }
            ServiceDataUploadTransfer transfer = new ServiceDataUploadTransfer(device);
            IList<IParameter> identificationMenuParameters = transfer.GetParametersToRead();
            if (identificationMenuParameters != null && identificationMenuParameters.Count > 0)
            {
                _tracing.LeaveService(true);
                return true;
            }
            _tracing.LeaveService(false);
            return false;
        }

        /// <summary>
        /// Create a new service data upload transfer for the given device.
        /// </summary>
        /// <param name="device">The device to get the service data upload transfer for.</param>
        /// <returns>The service data upload transfer for the given device.</returns>
        public IServiceDataUploadTransfer GetServiceDataUploadTransfer(IDevice device)
        {
            _tracing.EnterService(device);
            IServiceDataUploadTransfer transfer = new ServiceDataUploadTransfer(device);
            _tracing.LeaveService(transfer);
            return transfer;
        }

        /// <summary>
        /// Write service data file.
        /// </summary>
        /// <param name="transfer">The transfer. The device, the parameter values and the log book items are used.</param>
        /// <param name="filename">The name of the file.</param>
        public void WriteServiceDataFile(IServiceDataUploadTransfer transfer, string filename)
        {
            _tracing.EnterService(transfer, filename);
            StreamWriter writer = null;
            try
            {
                // Cached culture data is cleared so that regional settings changed since startup
                // are used while the file is written.
                CultureInfo.CurrentCulture.ClearCachedData();
                writer = ParameterFileManager.WriteServiceParameterFile(new FileInfo(filename), transfer.Device,
                    transfer.ParameterValues);
                if (writer != null)
                {
                    // An empty or missing logbook still writes a blank line and a not available
                    // note, so the file always ends with a logbook section.
                    if (transfer.LogbookItems != null && transfer.LogbookItems.Count > 0)
                    {
                        foreach (string item in transfer.LogbookItems)
                        {
                            writer.WriteLine(item);
                        }
                    }
                    else
                    {
                        writer.WriteLine();
                        writer.WriteLine(Resources.ServiceDataNotAvailable);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and rethrown so the caller is told that the file may be
                // incomplete.
                _tracing.Exception("WriteServiceDataFile failed!", ex);
                throw;
            }
            finally
            {
                // The writer is closed even after an exception so the file handle is released.
                if (writer != null)
                {
                    writer.Close();
                }
            }
            _tracing.LeaveService();
        }

        /// <summary>
        /// Get the log book reader for the given device.
        /// </summary>
        /// <param name="device">The IEC device.</param>
        /// <returns>The log book reader.</returns>
        public ILogbookReader GetLogbookReader(IDevice device)
        {
            _tracing.EnterService(device);
            ILogbookReader reader = new LogbookReader(device);
            _tracing.LeaveService(reader);
            return reader;
        }

        /// <summary>
        /// Convert a device internal data format to LogbookItem
        /// </summary>
        /// <param name="data">The device intern data object.</param>
        /// <param name="device">The device for which the data are. The device is used to find the right strategy.</param>
        /// <returns>The data converted to the logbook item.</returns>
        public ILogbookItem ConvertToLogbookItem(object data, IDevice device)
        {
            _tracing.EnterService(data, device);
            ILogbookItem item = null;
            // A new strategy is looked up on every call; with no strategy for the device the
            // result is null.
            ILogbookStrategy strategy = SystemManager.GetService<IDeviceStrategyManager>().
                GetStrategy<ILogbookStrategy>(device);
            if (strategy != null)
            {
                item = strategy.ConvertToLogbookItem(data);
            }
            _tracing.LeaveService(item);
            return item;
        }
        #endregion

        #region Private Methods

        private static void WriteServiceInfoParameters(StreamWriter writer, IEnumerable<IParameterValue> parameterValues, string fileSeparator)
        {
            bool hasCodeParameters = false;
            bool hasIndexParameters = false;

            // Sorting by parameter id gives a stable row order; a repeated id keeps the last value
            // instead of throwing.
            SortedList<ParameterId, IParameterValue> sortedParameterValues = new SortedList<ParameterId, IParameterValue>();
            foreach (IParameterValue parameterValue in parameterValues)
            {
                sortedParameterValues[parameterValue.Parameter.Id] = parameterValue;
                if (parameterValue.Parameter is ICodeParameter)
                {
                    hasCodeParameters = true;
                }
                else if (parameterValue.Parameter is IIndexParameter)
                {
                    hasIndexParameters = true;
                }
            }

            // Code headers take precedence, so in a mixed list index rows appear under code column
            // titles.
            if (hasCodeParameters)
            {
                writer.WriteLine(string.Join(fileSeparator, new[] { Resources.Code, Resources.Subcode, Resources.Name, Resources.Value, Resources.Unit }));
            }
            else if (hasIndexParameters)
            {
                writer.WriteLine(string.Join(fileSeparator, new[] { Resources.Index, Resources.Subindex, Resources.Name, Resources.Value, Resources.Unit }));
            }
            foreach (IParameterValue parameterValue in sortedParameterValues.Values)
            {
                IParameter parameter = parameterValue.Parameter;
                ICodeParameter codeParameter = parameter as ICodeParameter;
                IIndexParameter indexParameter = parameter as IIndexParameter;
                string[] values = new string[5];
                if (codeParameter != null)
                {
                    values[0] = codeParameter.Code.ToString(CultureSettings.RegionalSettings);
                    values[1] = codeParameter.SubCode.ToString(CultureSettings.RegionalSettings);
                }
                if (indexParameter != null)
                {
                    // Index is written as four hex digits, for example 4096 becomes "0x1000".
                    values[0] = string.Format(CultureSettings.RegionalSettings, "0x{0:X4}", indexParameter.Index);
                    values[1] = indexParameter.SubIndex.ToString(CultureSettings.RegionalSettings);
                }
                values[2] = parameter.DisplayName;
                values[3] = parameterValue.ValueText;
                values[4] = parameter.Unit;
                writer.WriteLine(string.Join(fileSeparator, values));
            }
        }
        #endregion
    }
}
