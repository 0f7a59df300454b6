namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The dual-rating page's name of a <see cref="ParameterControl.LanrovelLayout"/> value.
    /// </summary>
    public static class LanrovelControlLayout
    {
        /// <summary>The name with the value to its right, in one line.</summary>
        public const int Horizontal = LanrovelLayout.Left;
    }
}
