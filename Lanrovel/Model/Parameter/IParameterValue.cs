namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value of a parameter.
    /// </summary>
    public interface IParameterValue
    {
        IParameter Parameter { get; }

        string ValueText { get; }

        object Value { get; }

        bool IsValid { get; }

        string ValidationMessage { get; }
    }
}
