namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für die Beschreibungsklasse von Devices, die Slot-Module unterstützen.
    /// </summary>
    public interface IMergeableDeviceDescription : IDeviceDescription, IDescription
    {
        /// <summary>
        /// Lädt eine neue Instanz der Geräte-Beschreibung mit Standardwerten - auch wenn das Gerät
        /// in der Zwischenzeit bereits Module eingebunden hat.
        /// </summary>
        /// <returns>Geräte-Beschreibung mit Standardwerten</returns>
        IDeviceDescription LoadNewInstance();

        /// <summary>
        /// Verschmilzt ein in einen Slot eingestecktes Modul mit dem Master-Device.
        /// </summary>
        /// <param name="moduleDescription">Die Beschreibung des Slot-Moduls</param>
        /// <param name="slotIndex">Index des Slots, der mit diesem Modul verschmolzen werden soll</param>
        void Merge(IDeviceModuleDescription moduleDescription, int slotIndex);

        /// <summary>
        /// Legt das neue Menü und dessen Untermenü (für Slot-Module) fest.
        /// </summary>
        /// <param name="menuName">New Menu Name</param>
        /// <param name="menuIndex">New Menu Index</param>
        /// <param name="subMenuName">New Sub-Menu Name</param>
        /// <param name="subMenuIndex">New Sub-Menu Index</param>
        /// <param name="index">Parameter Index</param>
        /// <param name="subIndex">Parameter Sub-Index</param>
        void CreateMenuEntry(string menuName, int menuIndex, string subMenuName, int subMenuIndex, int index, int subIndex);

        /// <summary>
        /// Prüft, ob der Parameter mit dem angegebenen Index und Sub-Index vorhanden ist.
        /// </summary>
        /// <param name="index">Variablenindex</param>
        /// <param name="subIndex">Variablensubindex</param>
        /// <returns>True, wenn der Parameter vorhanden ist; andernfalls false</returns>
        bool HasIndexParameter(int index, int subIndex);

        /// <summary>
        /// Liest den Wert des Parameters mit dem angegebenen Index und Sub-Index aus.
        /// </summary>
        /// <param name="index">Variablenindex</param>
        /// <param name="subIndex">Variablensubindex</param>
        /// <returns>Wert des Parameters</returns>
        string GetIndexParameterValue(int index, int subIndex);

        /// <summary>
        /// Diese Methode wird aufgerufen, wenn das Mergen mit Slot-Modul-Beschreibungen abgeschlossen ist.
        /// </summary>
        void MergeFinished();
    }
}
