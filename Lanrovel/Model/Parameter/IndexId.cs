namespace Lanrovel.Model.Parameter
{
    using System.Globalization;

    public class IndexId : ParameterId
    {
        public IndexId(int index, int subIndex)
        {
            this.Index = index;
            this.SubIndex = subIndex;
        }

        public int Index { get; }

        public int SubIndex { get; }

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "0x{0:X4}:{1}", this.Index, this.SubIndex);

        public override bool Equals(object obj) => obj is IndexId other && other.Index == this.Index && other.SubIndex == this.SubIndex;

        public override int GetHashCode() => (this.Index << 8) ^ this.SubIndex;

        public override string ToString() => "I" + this.IdString;
    }
}
