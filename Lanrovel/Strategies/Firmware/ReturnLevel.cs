namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// The result of a batch command line's validation (<see cref="ICommandLineParser.RunValidation"/>).
    /// </summary>
    public enum ReturnLevel
    {
        NoError = 0,

        /// <summary>The command line asks for the batch syntax ("?" or "help").</summary>
        BatchHelp = 1,

        SyntaxError = 2,
    }
}
