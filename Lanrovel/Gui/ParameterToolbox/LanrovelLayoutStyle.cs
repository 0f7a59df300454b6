namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The i700 diagnosis tab's names of <see cref="ParameterControl.LanrovelLayout"/> values: the name
    /// with the value to its right; the value is shown as the parameter manager formats it.
    /// </summary>
    public static class LanrovelLayoutStyle
    {
        public const int Hexadecimal = LanrovelLayout.Left;

        public const int BinaryCoded = LanrovelLayout.Left;

        // The i900 engineering port page's styles.
        public const int Horizontal = LanrovelLayout.Left;

        public const int Vertical = LanrovelLayout.Caption;

        // The i900 basic motion page's style.
        public const int Compact = LanrovelLayout.Left;
    }
}
