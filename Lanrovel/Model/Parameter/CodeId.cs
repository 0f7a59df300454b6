using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The id of a code parameter.
    /// </summary>
    public class CodeId : ParameterId
    {
        /// <summary>
        /// The id of subcode 0 of a code.
        /// </summary>
        public CodeId(int code)
            : this(code, 0)
        {
        }

        public CodeId(int code, int subCode)
        {
            this.Code = code;
            this.SubCode = subCode;
        }

        public int Code { get; private set; }

        /// <summary>
        /// Gets the code number, the same as <see cref="Code"/>.
        /// </summary>
        public int Number => this.Code;

        public int SubCode { get; private set; }

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "C{0}:{1}", this.Code, this.SubCode);
    }
}
