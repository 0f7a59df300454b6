using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The id of an index parameter.
    /// </summary>
    public class IndexId : ParameterId
    {
        public IndexId(int index, int subIndex)
        {
            this.Index = index;
            this.SubIndex = subIndex;
        }

        public int Index { get; private set; }

        public int SubIndex { get; private set; }

        protected override int Number => this.Index;

        protected override int SubNumber => this.SubIndex;

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "I{0:X4}:{1}", this.Index, this.SubIndex);
    }
}
