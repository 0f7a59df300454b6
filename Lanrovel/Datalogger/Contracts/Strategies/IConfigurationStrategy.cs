namespace Lanrovel.Datalogger.Contracts.Strategies
{
    /// <summary>
    /// Reads what a configuration file holds besides its data.
    /// </summary>
    public interface IConfigurationStrategy
    {
        string GetComment(string filePath);
    }
}
