namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    /// <summary>
    /// The type of an logbook entry's data type.
    /// </summary>
    public enum TraceType
    {
        /// <summary>
        /// The names match the DataType strings used by trace item types.
        /// </summary>
        Bool,
        Normed100
    }
}
