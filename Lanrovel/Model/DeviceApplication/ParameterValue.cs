namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// A parameter value stored in a device application.
    /// </summary>
    public class ParameterValue
    {
        public int Address { get; set; }

        public int SubAddress { get; set; }

        public object Value { get; set; }

        public ParameterValueTarget Target { get; set; }
    }
}
