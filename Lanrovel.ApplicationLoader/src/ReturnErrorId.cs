namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// The batch mode's exit codes (and the codes of its log lines), in the order the batch handler names them.
    /// </summary>
    internal enum ReturnErrorId
    {
        Main_NoError,
        BatchHandler_Run_MissingPermissionForBatchMode,
        BatchHandler_Run_WrongCallFirstArgument,
        BatchHandler_Run_UnknowCommand,
        BatchHandler_Run_NoDevice,
        BatchHandler_Run_MoreThanOneDevice,
        DataVersionCheck_LoaderPasswordInvalid,
        DataVersionCheck_LoaderPasswordNotInLFile,
        BatchHandler_Run_NoDeviceFound,
        BatchHandler_Run_NoFileDownloaded,
        BatchHandler_Run_UnknownError,
        BatchHandler_Run_ParameterDownloadFailed,
        BatchHandler_Run_SafeParameterDownloadFailed,
        BatchHandler_Run_DownloadFailed,
        BatchHandler_Run_NoCommandFile
    }
}
