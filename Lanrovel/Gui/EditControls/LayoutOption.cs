namespace Lanrovel.Gui.EditControls
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The Modbus page's name of a <see cref="ParameterControl.LanrovelLayout"/> value (see
    /// <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LayoutOption
    {
        /// <summary>The name with the value to its right.</summary>
        public const int EditFieldFillFineCompact = LanrovelLayout.Left;
    }
}
