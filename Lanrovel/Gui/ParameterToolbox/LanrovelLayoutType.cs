namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// i900 EtherNet/IP page sets for its input and output assemblies: each shows the name with the value at its right.
    /// </summary>
    public static class LanrovelLayoutType
    {
        public const int Input = LanrovelLayout.Left;

        public const int Output = LanrovelLayout.Left;
    }
}
