namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>A name and value the bundle hands to the plug-ins.</summary>
    public class CustomSetting
    {
        public CustomSetting(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
