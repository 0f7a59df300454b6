namespace Lanrovel.Model.Parameter
{
    using System.Globalization;

    public class CodeId : ParameterId
    {
        public CodeId(int code, int subCode)
        {
            this.Code = code;
            this.SubCode = subCode;
        }

        public int Code { get; }

        public int SubCode { get; }

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "{0}:{1}", this.Code, this.SubCode);

        public override bool Equals(object obj) => obj is CodeId other && other.Code == this.Code && other.SubCode == this.SubCode;

        public override int GetHashCode() => (this.Code << 8) ^ this.SubCode;

        public override string ToString() => "C" + this.IdString;
    }
}
