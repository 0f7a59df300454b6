namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value of a parameter: the physical value and its raw device value.
    /// </summary>
    public interface IParameterValue
    {
        IParameter Parameter { get; }

        object Value { get; }

        object DeviceValue { get; }

        string ValueText { get; }

        bool IsValid { get; }

        string ValidationMessage { get; }

        bool IsVerified { get; }

        string GetFormattedValueText(NumberFormat numberFormat = NumberFormat.Default);

        string GetFormattedDeviceValueText(NumberFormat numberFormat);

        int Compare(IParameterValue parameterValue);

        int CompareDeviceValue(IParameterValue parameterValue);
    }
}
