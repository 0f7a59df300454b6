using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The id of a code parameter.
    /// </summary>
    public class CodeId : ParameterId
    {
        public CodeId(int code, int subCode)
        {
            this.Code = code;
            this.SubCode = subCode;
        }

        public int Code { get; private set; }

        public int SubCode { get; private set; }

        protected override int Number => this.Code;

        protected override int SubNumber => this.SubCode;

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "C{0}:{1}", this.Code, this.SubCode);
    }
}
