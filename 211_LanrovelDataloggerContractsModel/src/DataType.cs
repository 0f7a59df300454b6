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
    }
    #endregion
}
