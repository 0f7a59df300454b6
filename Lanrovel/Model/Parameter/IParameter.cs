namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A device parameter.
    /// </summary>
    public interface IParameter
    {
        ParameterId Id { get; }
    }
}
