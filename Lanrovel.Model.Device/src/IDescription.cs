namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für eine gemeinsame Basisklasse aller Beschreibungsklassen
    /// Definiert alle statischen Einstellungen eines Projekt-Objektes
    /// </summary>
    public interface IDescription
    {
        /// <summary>
        /// Name/Bezeichner des Projekt-Elementes
        /// Spiegelt sich im ObjektNamen
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gibt zurück ob die Beschreibung nur als Vorschau vorliegt und kein reales Gerät abbildet
        /// </summary>
        bool IsPreview { get; }
    }
}
