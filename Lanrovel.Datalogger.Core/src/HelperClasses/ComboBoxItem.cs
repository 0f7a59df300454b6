namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// An item of a combo box: the value it stands for and the text it shows.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(object value, string displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        public object Value { get; }

        public string DisplayValue { get; }

        public override string ToString()
        {
            return DisplayValue;
        }
    }
}
