namespace Lanrovel.Common.Resources
{
    /// <summary>
    /// The switching-frequency page's name of a <see cref="Lanrovel.Gui.ParameterToolbox.ParameterControl.LanrovelLayout"/> value.
    /// </summary>
    public static class Layout
    {
        /// <summary>The name with the value to its right, in one line.</summary>
        public const int Classic = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Left;
    }
}
