/*
 * Enumerates data type codes whose base values follow the COM VARIANT type numbering, with further
 * members naming the same numbers under other vocabularies. Because many members share a value,
 * turning such a value back into a name may yield any of its aliases.
 */
namespace Soltano.Driver.Common
{
    public enum VTTypes
    {
        Empty = 0,
        I2 = 2,
        I4 = 3,
        R4 = 4,
        R8 = 5,
        Bstr = 8,
        Bool = 11,
        I1 = 16,
        UI1 = 17,
        UI2 = 18,
        UI4 = 19,
        I8 = 20,
        UI8 = 21,
        /// <summary>
        /// The VARIANT array flag 0x2000 combined with UI1 (17): 8192 + 17 = 8209.
        /// </summary>
        UI1Arr = 8209,

        // The names the GCI protocol uses for these codes.
        VT_I2 = I2,
        VT_I4 = I4,
        VT_R4 = R4,
        VT_R8 = R8,
        VT_BSTR = Bstr,
        VT_BOOL = Bool,
        VT_I1 = I1,
        VT_UI1 = UI1,
        VT_UI2 = UI2,
        VT_UI4 = UI4,
        VT_I8 = I8,
        VT_UI8 = UI8,
        VT_BLOB = 65,
        VtBoolean = Bool,
        VtBitString = UI1,
        VtNumeric = I2,
        VtDynPar = UI2,
        VtNumeric32 = I4,
        VtDynPar32 = UI4,
        VtFloatImmediat = R4,
        Boolean = Bool,
        Integer8 = I1,
        Integer16 = I2,
        Unsigned8 = UI1,
        String = Bstr,
        R32 = R4,
        Integer32 = I4,
        Unsigned32 = UI4,
        Date16 = UI2,
        VisibleString = 30,
        SwitchVar1 = 100,
        SwitchVar2 = 101,
#pragma warning restore 1591
    }
}
