namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für die Beschreibungsklasse von Devices.
    /// Definiert alle statischen Eigenschaften eines Devices für ein Projekt
    /// </summary>
    public interface IDeviceDescription : IDescription
    {
        /// <summary>
        /// Liste der zu einem Device (Beschreibungsdatei) gehörenden Eigenschaften
        /// </summary>
        IDescriptionIdentity Identity { get; }

        /// <summary>
        /// Geräte-Serie (Product-Name) im Klartext.
        /// </summary>
        string ProductName { get; }
    }
}
