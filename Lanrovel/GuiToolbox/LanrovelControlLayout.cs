namespace Lanrovel.GuiToolbox
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The fieldbus custom words' names of <see cref="ParameterControl.LanrovelLayout"/> values
    /// (see <see cref="Lanrovel.Gui.ParameterToolbox.LanrovelLayout"/>); the designer combines
    /// them with | and casts the sum back, so they convert to and from int.
    /// </summary>
    public struct LanrovelControlLayout
    {
        /// <summary>The value and unit alone.</summary>
        public const int None = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.None;

        /// <summary>The name with the value to its right.</summary>
        public const int Hexadecimal = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Left;

        /// <summary>The name with the value to its right.</summary>
        public const int ListboxComboSmall = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Left;

        private readonly int value;

        private LanrovelControlLayout(int value)
        {
            this.value = value;
        }

        public static implicit operator LanrovelControlLayout(int value) => new LanrovelControlLayout(value);

        public static implicit operator int(LanrovelControlLayout layout) => layout.value;
    }
}
