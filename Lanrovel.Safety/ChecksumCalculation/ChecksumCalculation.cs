namespace Lanrovel.Safety.ChecksumCalculation
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Text;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// The safety editor's checksum: CRC-32 (polynomial 0xEDB88320, as in zip files). A base
    /// checksum continues the CRC from it, so data can be checksummed piece by piece; texts are
    /// checksummed as UTF-8 and values as their bytes.
    /// </summary>
    [Export(typeof(IChecksumCalculation))]
    internal class ChecksumCalculation : IChecksumCalculation
    {
        private static readonly uint[] Table = CreateTable();

        public Checksum CalculateChecksum(byte[] value, Checksum baseChecksum)
        {
            uint crc = ~(uint)(baseChecksum?.Value ?? 0);
            foreach (byte b in value ?? new byte[0])
            {
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }

            return new Checksum(~crc);
        }

        public Checksum CalculateChecksum(string value, Checksum baseChecksum)
        {
            return this.CalculateChecksum(Encoding.UTF8.GetBytes(value ?? string.Empty), baseChecksum);
        }

        public Checksum CalculateChecksum(object value, ParameterDataType dataType, Checksum baseChecksum)
        {
            return this.CalculateChecksum(Converter.ConvertToByteArray(dataType, value), baseChecksum);
        }

        public Checksum CalculateChecksum(byte[] value)
        {
            return this.CalculateChecksum(value, null);
        }

        /// <summary>Chains the values in order; a value without a parameter type adds nothing.</summary>
        public Checksum CalculateChecksum(IEnumerable<IParameterValue> parameterValues)
        {
            Checksum checksum = this.CalculateChecksum(new byte[0]);
            foreach (IParameterValue parameterValue in parameterValues ?? new IParameterValue[0])
            {
                if (parameterValue?.Parameter != null && parameterValue.Value != null)
                {
                    checksum = this.CalculateChecksum(parameterValue.Value, parameterValue.Parameter.DataType, checksum);
                }
            }

            return checksum;
        }

        /// <summary>The editor's checksums are not coded, so decoding gives the checksum itself.</summary>
        public Checksum DecodeChecksum(Checksum checksum)
        {
            return checksum;
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }

                table[n] = c;
            }

            return table;
        }
    }
}
