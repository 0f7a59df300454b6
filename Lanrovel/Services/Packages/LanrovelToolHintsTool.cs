using System.Xml.Serialization;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// A tool offered in the tool hint file: its name, version, display texts and download links.
    /// </summary>
    public class LanrovelToolHintsTool
    {
        [XmlAttribute]
        public string name { get; set; }

        public string Version { get; set; }

        public string DisplayName { get; set; }

        public string LinkDisplayText { get; set; }

        [XmlElement("DownloadLink")]
        public LanrovelToolHintsToolDownloadLink[] DownloadLink { get; set; }
    }
}
