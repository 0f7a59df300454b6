namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// i900 optimizing pages set: each shows the name with the value at its right.
    /// </summary>
    public static class ControlLayouts
    {
        public const int Standard11 = LanrovelLayout.Left;

        public const int Standard12 = LanrovelLayout.Left;

        public const int Value14 = LanrovelLayout.Left;

        public const int Value15 = LanrovelLayout.Left;
    }
}
