namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The choices the data-transfer dialogs keep while the program runs: the axes a parameter file's
    /// download writes (both, unless the user chose one).
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public AxisOptions DownloadParameterSetOptionsForm { get; } = new AxisOptions { OptionBothAxes = true };

        internal sealed class AxisOptions
        {
            public bool OptionAxis1 { get; set; }

            public bool OptionAxis2 { get; set; }

            public bool OptionBothAxes { get; set; }
        }
    }
}
