namespace Lanrovel.Gui.DeviceToolbox.DeviceDetails
{
    /// <summary>
    /// One row of the details view: a caption and its value.
    /// </summary>
    public class DetailsItem
    {
        public DetailsItem(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; }

        public string Value { get; }
    }
}
