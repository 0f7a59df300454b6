using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using System.Collections.Generic;

namespace Lanrovel.IoTGateway.Contracts
{
  /// <summary>
  /// The per-device view over GatewayConfig. Topics are kept apart from the device node and are
  /// changed through AddTopic and RemoveTopic.
  /// </summary>
  public interface IDeviceConfiguration
  {
    /// <summary>
    /// Id of the client, which should connect to the cloud
    /// </summary>
    string ClientId { get; set; }

    /// <summary>
    /// True if the iot project should be a template
    /// </summary>
    bool CreateTemplate { get; set; }

    /// <summary>
    /// IoT configuration node of the device
    /// </summary>
    GatewayDeviceNode Device { get; }

    /// <summary>
    /// TopicConfigurationNodes of the device
    /// </summary>
    IEnumerable<GatewayTopicNode> Topics { get; }

    /// <summary>
    /// Add to the iot configuration of the device.
    /// </summary>
    /// <param name="node">The node.</param>
    void AddTopic(GatewayTopicNode node);

    /// <summary>
    /// Remove from the iot configuration of the device.
    /// </summary>
    /// <param name="node">The node.</param>
    void RemoveTopic(GatewayTopicNode node);

  }
}
