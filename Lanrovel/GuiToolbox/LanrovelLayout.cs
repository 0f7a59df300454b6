namespace Lanrovel.GuiToolbox
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Named layouts for a parameter control's <see cref="ParameterControl.LanrovelLayout"/>.
    /// </summary>
    public static class LanrovelLayout
    {
        /// <summary>The name on the left, the value to its right.</summary>
        public const int Left = (int)(ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueRight);
    }
}
