namespace Lanrovel.Implementations.IoTGateway
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Lanrovel.Engineering;
    using Lanrovel.IoTGateway.Contracts;
    using Lanrovel.IoTGateway.Contracts.ConfigurationModel;

    /// <summary>
    /// The IoT-gateway configuration behind <see cref="IIoTConfiguration"/>: a <see cref="GatewayConfig"/>
    /// read from and written to its file, checked against the schema IoTGatewayConfig.xsd on load. It
    /// counts as modified when its XML differs from the one at the last load, save or reset.
    /// </summary>
    [Component]
    public class IoTConfiguration : IIoTConfiguration
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(GatewayConfig));

        private readonly Dictionary<string, DeviceConfiguration> deviceConfigurations = new Dictionary<string, DeviceConfiguration>();
        private GatewayConfig config = new GatewayConfig();
        private string file;
        private string savedState;

        public IoTConfiguration()
        {
            ResetModified();
        }

        public IEnumerable<GatewayDeviceNode> Devices => config.Devices;

        public DocumentInfoNode DocumentInfo => config.DocumentInformation;

        public ConfigTypes Type
        {
            get { return config.Type; }
            set { config.Type = value; }
        }

        public void Clear()
        {
            config = new GatewayConfig();
            deviceConfigurations.Clear();
            file = null;
            ResetModified();
        }

        /// <summary>
        /// The configuration of the device, made (with an empty device node) when the file has none.
        /// </summary>
        public IDeviceConfiguration GetConfig(string deviceId)
        {
            var device = config.Devices.FirstOrDefault(node => node.Id == deviceId);
            if (device == null)
            {
                device = new GatewayDeviceNode { Id = deviceId };
                config.Devices.Add(device);
            }

            if (!deviceConfigurations.TryGetValue(deviceId, out var deviceConfiguration) || deviceConfiguration.Device != device)
            {
                deviceConfigurations[deviceId] = deviceConfiguration = new DeviceConfiguration(config, device);
            }

            return deviceConfiguration;
        }

        public bool IsModified() => Serialize() != savedState;

        /// <summary>
        /// Reads the file; one that does not match the schema is refused (<see cref="XmlSchemaValidationException"/>)
        /// and the configuration stays as it was.
        /// </summary>
        public void Load(string file)
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            using (var schema = typeof(IoTConfiguration).Assembly.GetManifestResourceStream("IoTGatewayConfig.xsd"))
            {
                settings.Schemas.Add(XmlSchema.Read(schema, null));
            }

            var document = new XmlDocument();
            using (var reader = XmlReader.Create(file, settings))
            {
                document.Load(reader);
            }

            using (var reader = new XmlNodeReader(document))
            {
                config = (GatewayConfig)Serializer.Deserialize(reader);
            }

            deviceConfigurations.Clear();
            this.file = file;
            ResetModified();
        }

        /// <summary>
        /// Writes the configuration to the file, or without one to the file of the last load or save.
        /// </summary>
        public void Save(string file = null)
        {
            file = file ?? this.file;
            using (var writer = new StreamWriter(file, false, new UTF8Encoding(false)))
            {
                Serializer.Serialize(writer, config);
            }

            this.file = file;
            ResetModified();
        }

        public void ResetModified()
        {
            savedState = Serialize();
        }

        public IDeviceConfiguration DeviceConfiguration(string deviceId) => GetConfig(deviceId);

        /// <summary>
        /// Takes the given configuration (for example the one of another device in a loaded file) as the
        /// device's: its device node and topics now belong to the device, in place of the device's own.
        /// </summary>
        public void DeviceConfiguration(string deviceId, IDeviceConfiguration deviceConfiguration)
        {
            var device = deviceConfiguration.Device;
            var topics = deviceConfiguration.Topics.ToList();
            foreach (var node in config.Devices.Where(node => node.Id == deviceId && node != device).ToList())
            {
                config.Devices.Remove(node);
            }

            foreach (var topic in config.Topics.Where(topic => topic.DeviceId == deviceId && !topics.Contains(topic)).ToList())
            {
                config.Topics.Remove(topic);
            }

            deviceConfigurations.Remove(device.Id ?? string.Empty);
            device.Id = deviceId;
            foreach (var topic in topics)
            {
                topic.DeviceId = deviceId;
            }

            deviceConfigurations[deviceId] = new DeviceConfiguration(config, device);
        }

        private string Serialize()
        {
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, config);
                return writer.ToString();
            }
        }
    }
}
