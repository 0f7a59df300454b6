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
        NotANumber = 5,
        MaxValue = 9,
        MinValue = 10,
        TrueValue = 11,
        FalseValue = 12,
        Plus = 13,
        Minus = 14,
        NaNMin = 15,
        NaNMax = 16,
        EpsilonNegative = 17,
        EpsilonPositive = 18,
        Four = 19,
        // The spellings of the parts that name the same numbers.
        Pi = π,
        PI = π,
        Epsilon = ε,
        NaN = NotANumber,
        NAN = NotANumber,
        Euler = E,
        Unit = One,
        ZERO = Zero,
        PlusInfinity = PositiveInfinity,
        MinusInfinity = NegativeInfinity,
        NegativeInfinitiy = NegativeInfinity,
        Maximum = MaxValue,
        Max = MaxValue,
        Minimum = MinValue,
        Min = MinValue
    }
}
