/*
 * Turns a parameter's value into an IParameterValue: object and string input is encrypted, raw
 * bytes are decrypted.
 */
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IParameterCoder
    {
        OperationResult<IParameterValue> EncryptValue(ISafetyParameter parameter, object value);

        OperationResult<IParameterValue> EncryptValue(ISafetyParameter parameter, string value);

        OperationResult<IParameterValue> DecryptValue(ISafetyParameter parameter, byte[] value);
    }
}
