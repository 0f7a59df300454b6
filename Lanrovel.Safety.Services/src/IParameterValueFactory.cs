/*
 * Builds an IParameterValue for a parameter from an object, a string or a byte array, with one
 * overload for each input kind.
 */
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IParameterValueFactory
    {
        IParameterValue CreateParameterValue(ISafetyParameter parameter, object value);

        IParameterValue CreateParameterValue(ISafetyParameter parameter, string value);

        IParameterValue CreateParameterValue(ISafetyParameter parameter, byte[] value);        
    }
}
