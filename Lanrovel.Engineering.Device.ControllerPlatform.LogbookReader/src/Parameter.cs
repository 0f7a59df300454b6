namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    /// <summary>
    /// A parameter of a log entry.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Gets or sets the length of the paramater.
        /// </summary>
        public byte Length { get; set; }
        
        /// <summary>
        /// Gets the data type of the parameter.
        /// </summary>
        public ParameterDataType DataType { get; set; }
        
        /// <summary>
        /// Gets or sets the vale of the parameter.
        /// </summary>
        public byte[] Value { get; set; }
    }
}
