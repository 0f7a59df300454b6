namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The c500 fieldbus page's names of <see cref="ParameterControl.LanrovelLayout"/> values.
    /// </summary>
    public static class LanrovelParameterLayout
    {
        /// <summary>Name, value and unit in one line.</summary>
        public const int FullContent = LanrovelLayout.Left;

        /// <summary>The value and unit alone, without the name.</summary>
        public const int ParameterValueOnly = LanrovelLayout.None;
    }
}
