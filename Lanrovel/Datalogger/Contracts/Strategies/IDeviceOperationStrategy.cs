namespace Lanrovel.Datalogger.Contracts.Strategies
{
    /// <summary>
    /// The device's datalogger file names and channel limit.
    /// </summary>
    public interface IDeviceOperationStrategy
    {
        string DataloggerFileGroupName { get; }

        string DataloggerFileExtension { get; }

        string DataloggerTemporaryFileName { get; }

        string DataloggerLastConfigurationFileName { get; }

        short MaximumChannels { get; }
    }
}
