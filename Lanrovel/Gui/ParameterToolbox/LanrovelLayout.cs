namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/>: combinations of
    /// <see cref="ParameterControl.LanrovelLayoutOptions"/>.
    /// </summary>
    public static class LanrovelLayout
    {
        /// <summary>The name as a caption above the value.</summary>
        public const int Caption = (int)(ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueBottom);

        /// <summary>The name on the left, the value to its right.</summary>
        public const int Left = (int)(ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueRight);
    }
}
