namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    /// <summary>
    /// Available data types for parameter definition.
    /// </summary>
    public enum ParameterDataType
    {
        /// <summary>
        /// No data type
        /// </summary>
        None,

        /// <summary>
        /// Boolean value (1 byte)
        /// </summary>
        Bool,

        /// <summary>
        /// SIGNED8 value (1 byte)
        /// </summary>
        Signed8,

        /// <summary>
        /// SIGNED16 value (2 bytes)
        /// </summary>
        Signed16,

        /// <summary>
        /// SIGNED32 value (4 bytes)
        /// </summary>
        Signed32,

        /// <summary>
        /// UNSIGNED8 value (1 byte)
        /// </summary>
        Unsigned8,

        /// <summary>
        /// UNSIGNED16 value (2 bytes)
        /// </summary>
        Unsigned16,

        /// <summary>
        /// UNSIGNED32 value (4 bytes)
        /// </summary>
        Unsigned32,

        /// <summary>
        /// Unicode string
        /// </summary>
        UnicodeString,

        /// <summary>
        /// ASCII string
        /// </summary>
        AsciiString,

        /// <summary>
        /// Byte array
        /// </summary>
        ByteArray,

        /// <summary>
        /// SIGNED64 value (8 bytes)
        /// </summary>
        Signed64,

        /// <summary>
        /// UNSIGNED64 value (8 bytes)
        /// </summary>
        Unsigned64,

        /// <summary>
        /// FLOAT32 value (4 bytes)
        /// </summary>
        Float32,

        /// <summary>
        /// FLOAT64 value (8 bytes)
        /// </summary>
        Float64,

        /// <summary>
        /// Text reference Id, UINT16
        /// </summary>
        TextRefId,

        /// <summary>
        /// Text list Id, UINT16
        /// </summary>
        TextListId,

        /// <summary>
        /// Instance type Id, UINT16
        /// </summary>
        InstanceTypeId,

        /// <summary>
        /// Instance path (each element has a fixed size of 4 bytes)
        /// </summary>
        InstancePath,

        /// <summary>
        /// Text reference as a bit field, UINT32: the text id in the lower, the text list in the upper 16 bits.
        /// Its code is in no file: the next free value.
        /// </summary>
        LowerUpperBitFieldIdRef,

        // The i900 diagnosis' names of these types (the event monitor's parameters).
        Boolean = Bool,
        Integer8 = Signed8,
        Integer16 = Signed16,
        Integer32 = Signed32,
        Integer64 = Signed64,
        StringUtf8 = UnicodeString,
        StringAscii = AsciiString,
        ErrorNumber = TextRefId,
        ErrorCode = LowerUpperBitFieldIdRef
    }
}
