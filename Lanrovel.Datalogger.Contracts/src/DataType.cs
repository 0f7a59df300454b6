namespace Lanrovel.Datalogger.Contracts.Model
{
    #region Enums

    /// <summary>
    /// Describes the datatype range
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Bool
        /// </summary>
        Bool,

        /// <summary>
        /// Byte
        /// </summary>
        Byte,

        /// <summary>
        /// Word
        /// </summary>
        Word,

        /// <summary>
        /// DWord
        /// </summary>
        DWord,

        /// <summary>
        /// SInt
        /// </summary>
        SInt,

        /// <summary>
        /// USInt
        /// </summary>
        USInt,

        /// <summary>
        /// Int
        /// </summary>
        Int,

        /// <summary>
        /// UInt
        /// </summary>
        UInt,

        /// <summary>
        /// Dint
        /// </summary>
        Dint,

        /// <summary>
        /// UDInt
        /// </summary>
        UDInt,

        /// <summary>
        /// Real
        /// </summary>
        Real,

        /// <summary>
        /// Bit
        /// </summary>
        Bit,

        /// <summary>
        /// TypeNotDefined
        /// </summary>
        TypeNotDefined,

        // The datalogger adapters' names of the types by their .NET type, and the type of a value of any other.
        Uint8 = Byte, Int8 = SInt, Int16 = Int, Uint16 = UInt, Int32 = Dint, Uint32 = UDInt, Float = Real,
        Double = TypeNotDefined + 1,
    }
    #endregion
}
