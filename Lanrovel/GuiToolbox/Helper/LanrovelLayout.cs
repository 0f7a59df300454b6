namespace Lanrovel.GuiToolbox.Helper
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The EtherNet/IP page's names of <see cref="ParameterControl.LanrovelLayout"/> values; the
    /// designer combines them with | and casts the sum back, so they convert to and from int.
    /// </summary>
    public struct LanrovelLayout
    {
        /// <summary>The name as a caption above the value.</summary>
        public const int Vertical = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Caption;

        /// <summary>The name as a caption above the value.</summary>
        public const int VerticalLabel = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Caption;

        private readonly int value;

        private LanrovelLayout(int value)
        {
            this.value = value;
        }

        public static implicit operator LanrovelLayout(int value) => new LanrovelLayout(value);

        public static implicit operator int(LanrovelLayout layout) => layout.value;
    }
}
