namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> (see <see cref="LanrovelLayout"/>) that the
    /// ixxx acceleration and frequency limits page and the i900 EtherNet/IP page (its input and output assemblies) set: each shows the name with the value at its right.
    /// </summary>
    public static class LanrovelLayoutType
    {
        public const int Link = LanrovelLayout.Left;

        public const int Display = LanrovelLayout.Left;

        public const int Text = LanrovelLayout.Left;

        public const int NumberDropDown = LanrovelLayout.Left;

        public const int SelectionListWithLabelOfMinimalAndMaximalValue = LanrovelLayout.Left;

        public const int SelectionListWithLabelOfMinimalAndMaximalValueAndUnit = LanrovelLayout.Left;

        public const int Input = LanrovelLayout.Left;

        public const int Output = LanrovelLayout.Left;
    }
}
