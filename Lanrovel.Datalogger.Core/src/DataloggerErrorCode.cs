namespace Lanrovel.Datalogger.Core
{
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// The error codes of a data set's loading: the configuration's own codes, as its validation
    /// gives them, and the core's.
    /// </summary>
    public enum DataloggerErrorCode
    {
        OK = ErrorId.NoError,
        MonitorConfigError = ErrorId.ModuleMismatched,
        TriggerConfigError = ErrorId.InvalidTriggerConfiguration,
        InvalidTriggerSource = 100,
        DataSetInvalid,
        LoggerIsMeasuring,
    }
}
