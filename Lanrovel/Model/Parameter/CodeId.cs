using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter addressed by code and subcode.
    /// </summary>
    public class CodeId : ParameterId
    {
        public CodeId(int code, int subCode)
        {
            Code = code;
            SubCode = subCode;
        }

        public int Code { get; private set; }

        public int SubCode { get; private set; }

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "C{0}:{1}", Code, SubCode);
    }
}
