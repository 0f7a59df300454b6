namespace Lanrovel.Gui.GraphicsToolbox
{
    /// <summary>
    /// The i900 winder dancer monitoring page's names of <see cref="ParameterToolbox.ParameterControl.LanrovelLayout"/>
    /// values: the name with the value at its right.
    /// </summary>
    public static class LanrovelLayoutType
    {
        public const int InCell = ParameterToolbox.LanrovelLayout.Left;

        public const int InGroupBox = ParameterToolbox.LanrovelLayout.Left;
    }
}
