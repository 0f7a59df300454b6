using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies a code parameter by its number and subcode.
    /// </summary>
    public class CodeId : ParameterId
    {
        public CodeId(int number, int subCode)
        {
            this.Number = number;
            this.SubCode = subCode;
        }

        public int Number { get; private set; }

        public int SubCode { get; private set; }

        public int Code => Number;

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "C{0}:{1}", Number, SubCode);
    }
}
