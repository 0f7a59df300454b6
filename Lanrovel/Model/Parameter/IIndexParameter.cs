namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter addressed by index, with its help topic id.
    /// </summary>
    public interface IIndexParameter : IParameter
    {
        int Index { get; }

        string TId { get; }
    }
}
