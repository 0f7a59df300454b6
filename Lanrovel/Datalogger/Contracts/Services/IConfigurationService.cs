/*
 * Declares how a data set configuration is produced and read back: creation returns the
 * configuration as a string, while loading and validation take a file path, report through
 * ErrorInfo, and load into the IDataSet passed in.
 */
namespace Lanrovel.Datalogger.Contracts.Services
{
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Creates, loads and validates the data set configuration.
    /// </summary>
    public interface IConfigurationService
    {
        string CreateDataloggerDataSetConfiguration(IDataSet onlineDataSet, bool saveCurveData);

        ErrorInfo LoadOfflineDataSetFromConfiguration(string filePath, IDataSet offlineDataSet);

        ErrorInfo LoadOnlineDataSetFromConfiguration(string configurationFilePath, IDataSet onlineDataSet);

        ErrorInfo ValidateConfiguration(string configurationFilePath);

        string GetComment(string fileName);
    }
}
