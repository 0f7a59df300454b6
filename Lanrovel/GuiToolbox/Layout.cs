namespace Lanrovel.GuiToolbox
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The Powerlink page's names of <see cref="ParameterControl.LanrovelLayout"/> values (see
    /// <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class Layout
    {
        /// <summary>The name with the value to its right.</summary>
        public const int ComboBox = LanrovelLayout.Left;

        /// <summary>The name with the value to its right.</summary>
        public const int NumericTextBox = LanrovelLayout.Left;
    }
}
