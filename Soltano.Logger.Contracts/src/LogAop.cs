namespace Soltano.Logger.Contracts
{
    /// <summary>
    /// The aspects a driver tags its log lines with; trailing values the logger takes as categories.
    /// </summary>
    public static class LogAop
    {
        /// <summary>The line belongs to a transmission (read or write).</summary>
        public const LogCat OnXmit = LogCat.FDNet;

        /// <summary>The reported error does no harm to the caller.</summary>
        public const LogCat Neharm = (LogCat)(1ul << 63);
    }
}
