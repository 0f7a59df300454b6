namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A named parameter of a TPF item.
    /// </summary>
    public interface ITpfParameterItem
    {
        string Name { get; }

        string Value { get; }

        object Owner { get; }
    }
}
