namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The parameter dialogs' named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see
    /// <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LanrovelLayouts
    {
        /// <summary>The name on the left, the value to its right.</summary>
        public const int Layout2 = LanrovelLayout.Left;

        // The i900 gearbox signal flow's layouts: the value with its unit, or the value alone.
        public const int RightUnitFrame = LanrovelLayout.Left;

        public const int OnlyValue = LanrovelLayout.None;

        public const int OnlyTextBox = LanrovelLayout.None;

        public const int OnlyStatusBar = LanrovelLayout.None;

        // The i900 tool correction page's layouts: the name as a caption above the value.
        public const int Bottom = LanrovelLayout.Caption;

        public const int BottomResize = LanrovelLayout.Caption;
    }
}
