namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The kind of value of a parameter (linear value, bit field, allowed-value list, ...).
    /// </summary>
    public interface IParameterOption
    {
        IParameter Parameter { get; }
    }
}
