namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    /// <summary>An entry of a selection: the text shown and the value written to the description.</summary>
    internal struct StringPropertyType
    {
        public StringPropertyType(string displayValue, string actualValue)
        {
            this.DisplayValue = displayValue;
            this.ActualValue = actualValue;
        }

        public string DisplayValue { get; }

        public string ActualValue { get; }
    }
}
