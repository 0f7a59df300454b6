namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Validates the command line of a batch firmware download for a product line.
    /// </summary>
    [Lanrovel.Engineering.Strategy]
    public interface ICommandLineParser
    {
        int RunValidation(string[] args);
    }
}
