using System.Xml.Serialization;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The download link of an offered tool, for one language or, without Lang, for all.
    /// </summary>
    public class LanrovelToolHintsToolDownloadLink
    {
        [XmlAttribute]
        public string Lang { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
