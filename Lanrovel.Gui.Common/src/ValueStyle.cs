namespace Lanrovel.Gui.Common
{
    /// <summary>
    /// How a value control shows its parameter's value.
    /// </summary>
    public enum ValueStyle
    {
        /// <summary>The parameter's value text.</summary>
        Formatted,

        /// <summary>Hexadecimal.</summary>
        Hexadecimal,

        /// <summary>With metric prefixes.</summary>
        Metric,

        /// <summary>The value text (the default of the value edit controls).</summary>
        Value = Formatted,

        /// <summary>Decimal: the value text.</summary>
        DecimalStyle = Formatted,

        /// <summary>Hexadecimal.</summary>
        HexadecimalStyle = Hexadecimal,

        /// <summary>The raw value: the value text.</summary>
        RawValue = Formatted,
    }
}
