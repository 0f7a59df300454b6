namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// The kinds of the messages the download helper hands to its listeners, as the log's qualities: a warning
    /// (W), an error that stops the download (X).
    /// </summary>
    internal enum OldStyleLogMsgType
    {
        W = Quality.Warning,
        X = Quality.Error
    }
}
