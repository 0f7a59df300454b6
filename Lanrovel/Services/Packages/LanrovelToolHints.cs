using System.Xml.Serialization;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The tool hint file of the update server: the engineering tools it offers.
    /// </summary>
    [XmlRoot("LanrovelToolHints")]
    public class LanrovelToolHints
    {
        [XmlElement("Tool")]
        public LanrovelToolHintsTool[] Tools { get; set; }
    }
}
