using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Strategies;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// All configuration work is handed to the controller adapter and the configuration strategies
    /// that the session holds.
    /// </summary>
    public class ConfigurationService : SystemService, IConfigurationService
    {     

        #region IConfigurationService Members 

        #region Properties

        /// <summary>
        /// Gets the device details like device name,Type name, device type & connection status
        /// </summary>
        public DeviceDetails DeviceDetails
        {
            get
            {
                // The details are read from the adapter on each access and not cached, so they
                // follow the current device.
                return Session.GetAdapter<IControllerAdapter>().DeviceDetails;
            }
        }         

        #endregion       
                

        /// <summary>
        /// Create the configuration xml
        /// </summary>
        /// <param name="onlineDataSet">Background dataset</param>
        /// <param name="saveCurveData">Whether to save data</param>
        /// <returns>Dataset xml</returns>
        public string CreateDataloggerDataSetConfiguration(IDataSet onlineDataSet, bool saveCurveData)
        {
            // Details and identity are read just before the configuration is built, so the file
            // records the device state at save time.
            DeviceDetails deviceDetails = Session.GetAdapter<IControllerAdapter>().DeviceDetails;
            IDeviceIdentity deviceIdentity = Session.GetAdapter<IControllerAdapter>().GetDeviceIdentity;
            return Session.GetStrategy<IDataloggerConfigurationStrategy>().CreateDataSetConfiguration(onlineDataSet, deviceDetails.DeviceName, deviceDetails.DevicePrefix, deviceDetails.ConnectionStatus, saveCurveData, deviceIdentity);
        }

        /// <summary>
        /// Reads the specified file for datalogger configuration and assign the values to offline dataset
        /// </summary>
        /// <param name="filePath">Configuration file path</param>
        /// <param name="offlineDataSet">Offline dataset</param>
        /// <returns>Error Info</returns>
        public ErrorInfo LoadOfflineDataSetFromConfiguration(string filePath, IDataSet offlineDataSet)
        {
            // Offline loading passes false, so channels the file does not name are not given
            // default variables.
            bool assignDefaultVariable = false;
            IVariable triggerVariable = null;
            var xmlVariables = Session.GetStrategy<IDataloggerConfigurationStrategy>().GetXmlVariableFromConfiguration(filePath, offlineDataSet);
            // Variables that are not found are kept here and later attached to the error info as
            // its details.
            var loadedNotFoundVariables = Session.GetAdapter<IControllerAdapter>().LoadChannelsFromVariableXml(xmlVariables, offlineDataSet, assignDefaultVariable);

            //Gets the trigger source information
            var triggerSourceType = Session.GetStrategy<IDataloggerConfigurationStrategy>().CheckTriggerSourceType(filePath);

            //To find whether parameter trigger source type
            if (triggerSourceType.IsVariableTrigger)
            {
                // The offline trigger variable is always looked up without bit meaning, with bit
                // number -1, whatever the file holds.
                triggerVariable = Session.GetAdapter<IControllerAdapter>().GetCodeIndexedVariable(triggerSourceType.Code, (int)triggerSourceType.SubCode, false, -1, triggerSourceType.IsCodeVariable, null, false);
            }

            // The trigger variable must be resolved before this call, because the trigger
            // specifications are loaded against it, and it is null when the source is not a
            // variable trigger.
            var errorInfo = Session.GetStrategy<IDataloggerConfigurationStrategy>().LoadTimingTriggerSpecifications(filePath, offlineDataSet, triggerVariable);
            // The general configuration is loaded after timing and trigger, so the values it
            // writes to the dataset are the last ones applied.
            Session.GetStrategy<IDataloggerConfigurationStrategy>().LoadConfiguration(filePath, offlineDataSet);
            // This overwrites any details set by the strategy with the list of variables that were
            // not found.
            errorInfo.Details = loadedNotFoundVariables;
            return errorInfo;

        }

        /// <summary>
        /// Reads the specified file for datalogger configuration and assign the values to online dataset
        /// </summary>
        /// <param name="configurationFilePath">Configuration file path</param>
        /// <param name="onlineDataSet">Online dataset</param>
        /// <returns>Error Info</returns>
        public ErrorInfo LoadOnlineDataSetFromConfiguration(string configurationFilePath, IDataSet onlineDataSet)
        {
            // Online loading passes true, so missing channels are filled with default variables,
            // unlike the offline path.
            bool assignDefaultVariable = true;
            var xmlVariables = Session.GetStrategy<IDataloggerConfigurationStrategy>().GetXmlVariableFromConfiguration(configurationFilePath, onlineDataSet);
            IVariable parameterTriggerVariable = null;
            var loadedNotFoundVariables = Session.GetAdapter<IControllerAdapter>().LoadChannelsFromVariableXml(xmlVariables, onlineDataSet, assignDefaultVariable);

            //Gets the trigger source information
            var triggerSourceType = Session.GetStrategy<IDataloggerConfigurationStrategy>().CheckTriggerSourceType(configurationFilePath);

            //To find whether parameter trigger source type
            if (triggerSourceType.IsVariableTrigger)
            {
                // Unlike the offline path, the online lookup keeps the bit meaning and bit number
                // from the file.
                parameterTriggerVariable = Session.GetAdapter<IControllerAdapter>().GetCodeIndexedVariable(triggerSourceType.Code, (int)triggerSourceType.SubCode, triggerSourceType.IsBitMeaning, triggerSourceType.BitNumber, triggerSourceType.IsCodeVariable, null, false);
            }

            // Gets the timing & trigger specifications
            ErrorInfo error = Session.GetStrategy<IDataloggerConfigurationStrategy>().LoadTimingTriggerSpecifications(configurationFilePath, onlineDataSet, parameterTriggerVariable);

            // As in the offline path, this runs after the timing and trigger load and its result
            // is not checked.
            Session.GetStrategy<IDataloggerConfigurationStrategy>().LoadConfiguration(configurationFilePath, onlineDataSet);
            // The details are replaced with the not-found variables, so the caller gets them
            // whatever the strategy reported.
            error.Details = loadedNotFoundVariables;
            return error;

        }

        /// <summary>
        /// Validate the corresponding controller exists or not.
        /// </summary>
        /// <param name="configurationFilePath">.dlog file path</param>
        /// <returns>Error info</returns>
        public ErrorInfo ValidateConfiguration(string configurationFilePath)
        {
            // Identity and product type come from the currently selected controller, so the file
            // is checked against that device.
            var deviceIdentity = Session.GetAdapter<IControllerAdapter>().GetDeviceIdentity;
            var productType = Session.GetAdapter<IControllerAdapter>().GetDeviceProductType;
            return Session.GetStrategy<IDataloggerConfigurationStrategy>()
                .ValidateConfiguration(configurationFilePath, deviceIdentity, productType);
        }

        /// <summary>
        /// Get the comment from the xml file
        /// </summary>
        /// <param name="fileName">filename</param>
        /// <returns>comment (string)</returns>
        public string GetComment(string fileName)
        {
            // This is the only member here that uses IConfigurationStrategy instead of the
            // datalogger configuration strategy.
            return this.Session.GetStrategy<IConfigurationStrategy>().GetComment(fileName);
        }

        #endregion

    }
}
