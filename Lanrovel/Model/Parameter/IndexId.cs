namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Identifies an object parameter by its index and subindex.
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
    }
}
