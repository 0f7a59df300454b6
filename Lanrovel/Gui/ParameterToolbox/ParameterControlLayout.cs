namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The diagnosis forms' names of <see cref="ParameterControl.LanrovelLayout"/> values.
    /// </summary>
    public static class ParameterControlLayout
    {
        /// <summary>The name with the value to its right, in one line.</summary>
        public const int Small = LanrovelLayout.Left;

        /// <summary>The same layout, as the c500 communication page names it.</summary>
        public const int RightHorizontal = LanrovelLayout.Left;
    }
}
