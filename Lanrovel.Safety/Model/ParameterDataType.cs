namespace Lanrovel.Safety.Model
{
    /// <summary>
    /// The data type of a safety parameter. The description names the types by their width
    /// (Unsigned16, Integer32 ...); the value converter uses the short names, which stand for the
    /// same types (Int8 is the unsigned byte, like Unsigned8), and the parameter file formats use
    /// the names of the .NET types.
    /// </summary>
    public enum ParameterDataType
    {
        None = 0,
        Boolean,
        Unsigned8,
        Unsigned16,
        Unsigned32,
        Unsigned64,
        Integer16,
        Integer32,
        Integer64,
        Selection,
        /// <summary>Double-byte data; it is left out of the parameter set checksum.</summary>
        DoubleByte,
        /// <summary>Vendor-specific data; it is left out of the parameter set checksum.</summary>
        VendorSpecific,
        Bool = Boolean,
        Int8 = Unsigned8,
        Uint16 = Unsigned16,
        Uint32 = Unsigned32,
        Uint64 = Unsigned64,
        Int16 = Integer16,
        Int32 = Integer32,
        Int64 = Integer64,
        Byte = Unsigned8,
        UShort = Unsigned16,
        UInteger = Unsigned32,
        ULong = Unsigned64,
        Short = Integer16,
        Integer = Integer32,
        Long = Integer64,
        SByte = Unsigned8,
        UInt16 = Unsigned16,
        UInt32 = Unsigned32,
        UInt64 = Unsigned64,
    }
}
