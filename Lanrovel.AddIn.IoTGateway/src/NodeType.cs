namespace Lanrovel.AddIn.IoTGateway
{
    /// <summary>
    /// What a node of the configuration tree stands for. Written for the build: missing from the part.
    /// </summary>
    public enum NodeType
    {
        Device,
        TopicList,
        Topic,
        Parameter,
    }
}
