namespace Lanrovel.Gui.Common
{
    /// <summary>Result of building the parameter attributes info.</summary>
    public class AttributesInfoResult
    {
        /// <summary>Gets or sets the attributes info text.</summary>
        public string AttributesInfo { get; set; }

        /// <summary>Gets or sets the length of the appended parameter hint.</summary>
        public int ParameterHintLength { get; set; }
    }
}
