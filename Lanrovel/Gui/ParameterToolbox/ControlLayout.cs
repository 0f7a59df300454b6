namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// i900 ramp function page sets: each shows the name with the value at its right.
    /// </summary>
    public static class ControlLayout
    {
        public const int ParameterValue = LanrovelLayout.Left;

        public const int ParameterValueSelectionList = LanrovelLayout.Left;

        public const int ParameterValueSelectionListUnit = LanrovelLayout.Left;
    }
}
