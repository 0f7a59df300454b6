/*
 * Holds one code and subcode pair with its value kept as text, the record that
 * EncoderCommissioning gathers defaults into and later parses back into parameter values.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;

namespace Lanrovel.Engineering.StrategyLibrary
{
    internal class CodeValue
    {
        internal CodeValue(int code, int subCode, string value)
        {
            Code = code;
            SubCode = subCode;
            Value = value;
        }

        #region Fields

        internal int Code;
        internal int SubCode;
        internal string Value;

        #endregion Fields
    }
}
