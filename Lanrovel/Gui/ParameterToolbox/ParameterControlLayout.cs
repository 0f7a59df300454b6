namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The diagnosis forms' names of <see cref="ParameterControl.LanrovelLayout"/> values.
    /// </summary>
    public static class ParameterControlLayout
    {
        /// <summary>The name with the value to its right, in one line.</summary>
        public const int Small = LanrovelLayout.Left;
    }
}
