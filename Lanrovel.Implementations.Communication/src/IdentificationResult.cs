/*
 * Carries the outcome of identifying a device over a connection, including whether it responded,
 * its online version, matching and chosen descriptions, modules and application. Properties are
 * public to read through the interface but settable only inside this assembly.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using System;

namespace Lanrovel.Implementations.Communication
{
    internal class IdentificationResult : IIdentificationResult
    {
        public IConnection Connection { get; internal set; }
        public bool ResponseReceived { get; internal set; }
        public Version OnlineSoftwareVersion { get; internal set; }
        public IDeviceDescription SelectedDescription { get; internal set; }
        /// <summary>
        /// Only the reference is stored, so any change to the collection assigned here is visible
        /// through this property.
        /// </summary>
        public ReadOnlyCollection<IDeviceDescription> MatchingDescriptions { get; internal set; }
        public ReadOnlyCollection<IDeviceModuleIdentificationResult> IdentifiedDeviceModules { get; internal set; }
        public IApplicationDescription IdentifiedApplication { get; internal set; }
        public bool IsLanrovelDevice { get; internal set; }
    }
}
