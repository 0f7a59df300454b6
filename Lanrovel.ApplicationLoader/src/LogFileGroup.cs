namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// The class and message numbers of the batch log's lines, in the order the batch handler names them; the
    /// names "_Equal_" a group are that group's number.
    /// </summary>
    internal enum LogFileGroup
    {
        ApplicationLoaderGeneralGroup = 1,
        BatchHandlerCommandOptions,
        DeviceProject,
        BatchHandlerDeviceInformationCycle,
        BatchHandlerDeviceInformationChannelName,
        BatchHandler_ApplicationLoaderGeneralGroup_LogInformation,
        BatchHandlerCommunicationProcess,
        BatchHandlerInformationDevice,
        BatchHandlerInformationDeviceName,
        ApplicationLoaderFileInformationCycle,
        ApplicationLoaderFileInformation,
        BatchHandlerDownloadDatails,
        ApplicationLoaderINFO,
        BatchHandler_Equal_ApplicationLoaderINFO = ApplicationLoaderINFO,
        BatchHandler_Equal_ApplicationLoaderGeneralGroup = ApplicationLoaderGeneralGroup
    }
}
