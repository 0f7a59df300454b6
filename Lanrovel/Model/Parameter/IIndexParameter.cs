namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter addressed by index and sub-index.
    /// </summary>
    public interface IIndexParameter : IParameter
    {
        int Index { get; }

        int SubIndex { get; }

        string TId { get; }

        string DisplayCode { get; }

        string IndexText { get; }
    }
}
