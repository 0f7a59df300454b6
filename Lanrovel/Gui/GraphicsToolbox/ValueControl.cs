namespace Lanrovel.Gui.GraphicsToolbox
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The value controls' named layouts of <see cref="ParameterControl.LanrovelLayout"/> that the ixxx motor
    /// control page sets.
    /// </summary>
    public static class ValueControl
    {
        public static class LanrovelLayoutMode
        {
            /// <summary>The name on the left, the value to its right.</summary>
            public const int LanrovelLayout = ParameterToolbox.LanrovelLayout.Left;
        }
    }
}
