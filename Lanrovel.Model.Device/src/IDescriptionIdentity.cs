using System;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Identifikationsinformationen zum Device, die zum Vergleich dienen 
    /// (um zu prüfen, ob beim Online-Abgleich ein kompatibles Projekt offline geöffnet wurde)
    /// </summary>
    public interface IDescriptionIdentity
    {
        /// <summary>
        /// These members are compared to check that an offline project matches the online device.
        /// </summary>
        string EncodedType { get; }

        Version Version { get; }

        int CountOfIdentificationConstraints { get; }
    }
}
