namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Where a parameter value is read from: the project (offline) or the device (online).
    /// </summary>
    public enum ParameterValueDataSource
    {
        OfflineOnly,
        OnlineOnly
    }
}
