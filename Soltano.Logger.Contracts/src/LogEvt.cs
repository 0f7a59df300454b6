namespace Soltano.Logger.Contracts
{
    /// <summary>
    /// The events a driver tags its log lines with; trailing values the logger takes as categories.
    /// </summary>
    public static class LogEvt
    {
        /// <summary>Driver calls: initialize, shutdown, read and write.</summary>
        public const LogCat Evt0001 = LogCat.FDRw;

        /// <summary>Reading the driver's configuration file.</summary>
        public const LogCat Evt0100 = LogCat.FDCfg;

        /// <summary>The line reports to the application.</summary>
        public const LogCat OnToApp = LogCat.FDMsg;
    }
}
