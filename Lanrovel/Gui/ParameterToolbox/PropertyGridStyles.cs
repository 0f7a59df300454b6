namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The i900 homing page's names of <see cref="ParameterControl.LanrovelLayout"/> values.
    /// </summary>
    public static class PropertyGridStyles
    {
        public static class EPropertyGridStyle
        {
            /// <summary>The name with the value to its right.</summary>
            public const int propertyValueResult3Manually = LanrovelLayout.Left;
        }
    }
}
