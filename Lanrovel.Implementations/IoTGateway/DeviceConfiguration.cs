namespace Lanrovel.Implementations.IoTGateway
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanrovel.IoTGateway.Contracts;
    using Lanrovel.IoTGateway.Contracts.ConfigurationModel;

    /// <summary>
    /// One device's part of a <see cref="GatewayConfig"/>: its device node and the topics that name it.
    /// The file keeps the client id on the topics, so it is read from and written to them.
    /// </summary>
    public class DeviceConfiguration : IDeviceConfiguration
    {
        private readonly GatewayConfig config;
        private string clientId;

        public DeviceConfiguration(GatewayConfig config, GatewayDeviceNode device)
        {
            this.config = config;
            Device = device;
        }

        public string ClientId
        {
            get { return clientId ?? Topics.Select(topic => topic.ClientId).FirstOrDefault(id => id != null); }
            set
            {
                clientId = value;
                foreach (var topic in Topics)
                {
                    topic.ClientId = value;
                }
            }
        }

        public bool CreateTemplate
        {
            get { return Device.IsTemplate; }
            set { Device.IsTemplate = value; }
        }

        public GatewayDeviceNode Device { get; }

        public IEnumerable<GatewayTopicNode> Topics => config.Topics.Where(topic => topic.DeviceId == Device.Id);

        /// <summary>
        /// Adds the topic to the device; one without a client id takes the device's, which the file keeps on it.
        /// </summary>
        public void AddTopic(GatewayTopicNode node)
        {
            node.ClientId = node.ClientId ?? ClientId;
            node.DeviceId = Device.Id;
            config.Topics.Add(node);
        }

        public void RemoveTopic(GatewayTopicNode node)
        {
            config.Topics.Remove(node);
        }
    }
}
