using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// The address of a code and subcode of a device addressed by codes (8400).
    /// </summary>
    internal class CodeAddress : ICodeAddress
    {
        internal CodeAddress(int code, int subCode)
        {
            Code = code;
            SubCode = subCode;
        }

        public int Code { get; private set; }

        public int SubCode { get; private set; }

        /// <summary>Code in the high 16 bits, subcode in the low 16 bits.</summary>
        public uint Value
        {
            get { return (uint)((Code << 16) + SubCode); }
        }

        public string AsText()
        {
            return string.Format(CultureInfo.InvariantCulture, "C{0:D5}/{1:D3}", Code, SubCode);
        }

        public bool IsEqual(IAddress value)
        {
            var codeAddress = value as ICodeAddress;
            return codeAddress != null && codeAddress.Code == Code && codeAddress.SubCode == SubCode;
        }
    }
}
