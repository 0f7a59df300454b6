namespace Lanrovel.Datalogger.Contracts.Strategies
{
    using System.Collections.ObjectModel;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// The device's format of the data set configuration file: writes it, validates it and loads
    /// it into a data set.
    /// </summary>
    public interface IDataloggerConfigurationStrategy
    {
        string CreateDataSetConfiguration(IDataSet onlineDataSet, string deviceName, string devicePrefix, bool deviceConnectionStatus, bool saveCurveData, IDeviceIdentity deviceIdentity);

        ReadOnlyCollection<XmlVariable> GetXmlVariableFromConfiguration(string configurationFilePath, IDataSet dataSet);

        ErrorInfo LoadTimingTriggerSpecifications(string configurationFilePath, IDataSet dataSet, IVariable variable);

        ErrorInfo ValidateConfiguration(string configurationFilePath, IDeviceIdentity deviceIdentity, string deviceProductType);

        void LoadConfiguration(string configurationFilePath, IDataSet dataSet);

        TriggerSourceInfo CheckTriggerSourceType(string configurationFilePath);
    }
}
