namespace Soltano.Driver.Common
{
    /// <summary>
    /// The values follow the COM VARIANT type codes. UI1Arr is 8209 = 0x2011, the array flag 0x2000
    /// combined with UI1 (17).
    /// </summary>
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
        UI1Arr = 8209
#pragma warning restore 1591
    }
}
