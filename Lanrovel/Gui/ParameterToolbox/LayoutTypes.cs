namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// ixxx analog output page sets.
    /// </summary>
    public static class LayoutTypes
    {
        /// <summary>The name on the left, the value to its right.</summary>
        public const int Chart = LanrovelLayout.Left;

        /// <summary>The name as a caption above the value.</summary>
        public const int Vertical = LanrovelLayout.Caption;
    }
}
