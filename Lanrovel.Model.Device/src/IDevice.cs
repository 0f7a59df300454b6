using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für das Project Device 
    /// Definiert alle wiederverwendbare Eigenschaften zu einem Device im Bezug auf den MC
    /// </summary>
    public interface IDevice : IConnectableElement, IProjectElement
    {
        /// <summary>
        /// Getter für die Property SystemName
        /// </summary>
        string SystemName { get; }
    }
}
