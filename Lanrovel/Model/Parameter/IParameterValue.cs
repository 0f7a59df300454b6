namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value of a parameter.
    /// </summary>
    public interface IParameterValue
    {
        IParameter Parameter { get; }

        object Value { get; }

        string ValueText { get; }
    }
}
