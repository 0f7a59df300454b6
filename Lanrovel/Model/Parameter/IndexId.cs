using System.Globalization;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The id of an index parameter.
    /// </summary>
    public class IndexId : ParameterId
    {
        public IndexId(int index)
            : this(index, 0)
        {
        }

        /// <summary>
        /// The index as the i900 pages parse it from its hexadecimal text.
        /// </summary>
        public IndexId(uint index, int subIndex)
            : this((int)index, subIndex)
        {
        }

        public IndexId(int index, int subIndex)
        {
            this.Index = index;
            this.SubIndex = subIndex;
        }

        public int Index { get; private set; }

        public int SubIndex { get; private set; }

        public override string IdString => string.Format(CultureInfo.InvariantCulture, "I{0:X4}:{1}", this.Index, this.SubIndex);


        /// <summary>
        /// Orders by index, then subindex.
        /// </summary>
        public int CompareTo(IndexId other)
        {
            var result = Index.CompareTo(other.Index);
            return result != 0 ? result : SubIndex.CompareTo(other.SubIndex);
        }

        public static bool operator <(IndexId left, IndexId right) => left.CompareTo(right) < 0;

        public static bool operator >(IndexId left, IndexId right) => left.CompareTo(right) > 0;
    }
}
