namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The GUI toolbox's layout flags of <see cref="ParameterControl.LanrovelLayout"/>, as the 9400
    /// MXI fieldbus diagnosis controls combine them.
    /// </summary>
    public static class ParameterControlLanrovelLayoutEnum
    {
        /// <summary>The toolbox's default layout: the name with the value beside it.</summary>
        public const int Standard = LanrovelLayout.Default;

        /// <summary>Without the unit.</summary>
        public const int NoUnit = ParameterControl.LanrovelLayoutOptions.DoNotVisualizePhysicalUnit;

        /// <summary>Marks a boolean (bit field) parameter; the control shows its value as any other.</summary>
        public const int IsBoolean = 16;
    }
}
