namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Where a parameter value comes from.
    /// </summary>
    public enum ParameterValueDataSource
    {
        Unknown,
        Device,
        Offline,
        Cache,
    }
}
