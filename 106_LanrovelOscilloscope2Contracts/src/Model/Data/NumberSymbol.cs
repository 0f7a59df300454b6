namespace Lanrovel.Oscilloscope2.Contracts.Model.Data
{
    /// <summary>
    /// Defines a number of symbols that describe often used numbers.
    /// </summary>
    public enum NumberSymbol
    {
        /// <summary>
        /// The infinities are -8 and 8, so this sign matches the sign of the value.
        /// </summary>
        NegativeInfinity = -8,
        Zero = 0,
        One = 1,
        E = 2,
        π = 3,
        ε = 4,
        PositiveInfinity = 8,
        /// <summary>
        /// Declared last but valued 5, between ε and the infinities.
        /// </summary>
        NotANumber = 5
    }
}
