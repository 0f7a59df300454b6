namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// The parameter dialogs' named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see
    /// <see cref="LanrovelLayout"/>).
    /// </summary>
    public static class LanrovelLayouts
    {
        /// <summary>The name on the left, the value to its right.</summary>
        public const int Layout2 = LanrovelLayout.Left;
    }
}
