namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// ixxx sequencer's segments page sets.
    /// </summary>
    public static class LabelLanrovelLayout
    {
        /// <summary>The name on the left, the value to its right.</summary>
        public const int White = LanrovelLayout.Left;
    }
}
