namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LanrovelControlLayout
    {
        public const int LabelAboveControl = LanrovelLayout.Caption;

        public const int RightAligned = LanrovelLayout.Left;

        /// <summary>The dual-rating page's name: the name with the value to its right, in one line.</summary>
        public const int Horizontal = LanrovelLayout.Left;
    }
}
