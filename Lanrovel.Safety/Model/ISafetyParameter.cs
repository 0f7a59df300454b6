namespace Lanrovel.Safety.Model
{
    /// <summary>A safety parameter as the safety option description defines it.</summary>
    public interface ISafetyParameter
    {
        string Id { get; }

        string DisplayName { get; }

        string Description { get; }

        string Unit { get; }

        object DefaultValue { get; }

        ParameterDataType DataType { get; }

        IParameterValueRange ValueRange { get; }

        bool IsVisible { get; }
    }

    /// <summary>The values a parameter may take: limits or a select list.</summary>
    public interface IParameterValueRange
    {
    }

    /// <summary>Limits of a numeric parameter and the step between its values.</summary>
    public interface IValueRange : IParameterValueRange
    {
        object Minimum { get; }

        object Maximum { get; }

        object ValueStep { get; }
    }

    /// <summary>The values a selection parameter may take, each with its text.</summary>
    public interface ISelectList : IParameterValueRange
    {
        System.Collections.Generic.IEnumerable<object> Values { get; }

        string GetText(object value);
    }
}
