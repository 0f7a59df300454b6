/*
 * Computes checksums from bytes, strings, typed values or a sequence of parameter values.
 */
using System.Collections.Generic;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IChecksumCalculation
    {
        /// <summary>
        /// Three overloads take a base checksum together with the input.
        /// </summary>
        Checksum CalculateChecksum(byte[] value, Checksum baseChecksum);

        Checksum CalculateChecksum(string value, Checksum baseChecksum);

        /// <summary>
        /// The data type tells the calculation how to read the object value.
        /// </summary>
        Checksum CalculateChecksum(object value, ParameterDataType dataType, Checksum baseChecksum);

        Checksum CalculateChecksum(byte[] value);

        Checksum CalculateChecksum(IEnumerable<IParameterValue> parameterValues);

        Checksum DecodeChecksum(Checksum checksum);
    }
}
