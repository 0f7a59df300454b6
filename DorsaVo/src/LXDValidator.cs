using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace DorsaVo
{
    /// <summary>Options of an LXD validation.</summary>
    public class LxdValidationOptions
    {
        /// <summary>Whether the document is also read into the model, beyond the schema check.</summary>
        public bool BeyondSchemaValidation { get; set; }
    }

    /// <summary>Checks LXD files against the LXD schema.</summary>
    public class LXDValidator
    {
        /// <summary>Loads the schema file (e.g. LXD.xsd next to the program).</summary>
        public static XmlSchema LoadXmlSchema(string path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                return XmlSchema.Read(reader, null);
            }
        }

        /// <summary>Checks an LXD file against a schema; throws <see cref="XmlSchemaValidationException"/> when it does not match.</summary>
        public static void Validate(string path, XmlSchema schema, LxdValidationOptions options)
        {
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(schema);
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                while (reader.Read())
                {
                }
            }

            if (options != null && options.BeyondSchemaValidation)
            {
                new LXDReader().Read(path);
            }
        }
    }

    /// <summary>The CRC-32 (polynomial 0xEDB88320) of LXD and parameter files.</summary>
    public static class Checksum
    {
        /// <summary>The CRC register after some data, from a start value (uint.MaxValue to begin).</summary>
        public static uint GetCRCChecksum(byte[] data, uint crc)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }

            return crc;
        }

        /// <summary>The CRC register of some data, started at uint.MaxValue.</summary>
        public static uint GetCRCChecksum(byte[] data) => GetCRCChecksum(data, uint.MaxValue);
    }
}
