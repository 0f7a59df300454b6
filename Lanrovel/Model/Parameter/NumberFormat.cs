namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// How a number is shown.
    /// </summary>
    public enum NumberFormat
    {
        /// <summary>As the parameter's option shows it: display factor, decimals, texts.</summary>
        Default,

        /// <summary>As the parameter's option codes it, like <see cref="Default"/>.</summary>
        Coded,

        /// <summary>Plain decimal.</summary>
        Decimal,

        /// <summary>Hexadecimal with "0x" and the type's width.</summary>
        Hexadecimal,

        /// <summary>With a metric prefix; formatted as <see cref="Default"/> where the option has none.</summary>
        Metric,

        Hex = Hexadecimal,

        Dec = Decimal,

        // The parameter list's name for a value's usual text.
        Normalized = Default,

        // The motor commissioning's names: a device value as the device holds it (plain decimal), and the usual text.
        Source = Decimal,

        DefaultFormat = Default,
    }
}
