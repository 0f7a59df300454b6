namespace Lanrovel.Implementations.Configuration
{
    using System.Xml;
    using System.Xml.Serialization;
    using Lanrovel.Engineering;
    using Lanrovel.Services.Configuration;

    /// <summary>
    /// Provides XML file access.
    /// </summary>
    [Component]
    public class XmlConfigurationAccess : IXmlConfigurationAccess
    {
        /// <summary>
        /// Reads XML file config.
        /// </summary>
        /// <typeparam name="T">Result type of data in XML file.</typeparam>
        /// <param name="filePath">Path to XML file.</param>
        /// <returns>Data from XML file data.</returns>
        public T Read<T>(string filePath) where T : class, new()
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            // A missing or unreadable file throws; a root element of another type gives null from
            // the as cast.
            using (var reader = XmlReader.Create(filePath))
            {
                return xmlSerializer.Deserialize(reader) as T;
            }
        }

        /// <summary>
        /// Writes config data into XML file.
        /// </summary>
        /// <typeparam name="T">Result type of data in XML file.</typeparam>
        /// <param name="filePath">Path to XML file.</param>
        /// <param name="config">Data for XML file.</param>
        public void Write<T>(string filePath, T config) where T : class, new()
        {
            var xmlSerializer = new XmlSerializer(typeof(T));

            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true
            };

            // The single empty qualified name stops the serializer from adding its default xsi and
            // xsd namespace declarations to the root element.
            var emptyNameSpace = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });

            // XmlWriter.Create overwrites any existing file at the path.
            using (var writer = XmlWriter.Create(filePath, settings))
            {
                xmlSerializer.Serialize(writer, config, emptyNameSpace);
            }
        }
    }
}
