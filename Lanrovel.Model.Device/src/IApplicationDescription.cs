using System.Collections.Generic;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Interface für die Beschreibungsklasse von Anwendungen
    /// Definiert alle statischen Eigenschaften einer Applikation für ein Projekt
    /// </summary>
    public interface IApplicationDescription : IDescription
    {        
        /// <summary>
        /// Gibt eine Liste, NameValue-Objekte mit zusätzlichen Infos zur Applikation zurück.
        /// Die DescriptionFactory ist dafür verantwortlich, diese Information beim Laden des .apmx Files zu erzeugen  
        /// </summary>
        IDictionary<string, string> PropertyBag { get; }
    }
}
