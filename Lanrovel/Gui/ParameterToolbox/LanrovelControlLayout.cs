namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LanrovelControlLayout
    {
        public const int LabelAboveControl = LanrovelLayout.Caption;

        public const int RightAligned = LanrovelLayout.Left;
    }
}
