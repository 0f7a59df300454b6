namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für die Beschreibungsklasse von Devices.
    /// Definiert alle statischen Eigenschaften eines Device-Moduls für ein Projekt
    /// </summary>
    public interface IDeviceModuleDescription : IDescription
    {
        /// <summary>
        /// Liste der zu einem Device-Slot (Beschreibungsdatei) gehörenden Eigenschaften.
        /// </summary>
        IDescriptionIdentity Identity { get; }

        /// <summary>
        /// Name des Slot-Typ-Eintrags des Slot-Moduls in der C50x-Beschreibungsdatei.
        /// </summary>
        /// <example>
        /// <![CDATA[ <SlotModule Slot="A" DeviceForModule=CANOpenL_1SlotModule_V01_0_0>]]>
        /// </example>
        string SlotType { get; }

        /// <summary>
        /// Typ, der zum UI angezeigt werden soll.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Mit "ActiveModule = true" ist erkennbar, dass ein Software-Modul vorhanden ist, welches unabhängig vom
        /// DeviceForModule-Eintrag in der Projektverwaltung angezeigt werden soll.
        /// </summary>
        bool IsActiveModule { get; }
    }
}
