/*
 * Holds one code description as a plain set of settable properties behind IRawCodeDescription; no
 * member runs any logic, so each value is whatever a caller last assigned.
 */
namespace Lanrovel.Implementations.Firmware
{
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Firmware;

    /// <summary>
    /// Raw code description
    /// </summary>
    internal class RawCodeDescription : IRawCodeDescription
    {
        public string ProductFamily { get; set; }
        public int Code { get; set; }
        public int SubCode { get; set; }
        /// <summary>
        /// The only property with an initializer: it starts as true rather than false, so new
        /// instances report true until changed.
        /// </summary>
        public bool Direction { get; set; } = true;
        public ItemDataType DataType { get; set; }
        public object Value { get; set; }
        public bool Error { get; set; }
        public CheckType CheckTypeReadResult { get; set; }
        public bool WaitForResult { get; set; }
        public bool Hide { get; set; }
        public bool Display { get; set; }
        public bool IsIndex { get; set; }
        public CodeDescriptionTag CodeDescriptionTag { get; set; }
        public bool HexadecimalDisplay { get; set; }
    }
}
