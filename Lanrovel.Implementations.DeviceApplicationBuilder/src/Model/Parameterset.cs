/*
 * Wraps a parsed LDA document together with the address type its parameter values use, and exposes
 * the device's encoded type and version from the document's software identification.
 */
using Lanrovel.Model.DeviceApplication;
using ElviLia.Model;

namespace Lanrovel.Implementations.DeviceApplicationBuilder.Model
{
    public class Parameterset : IParameterset
    {
        public Parameterset(LDAXml ldaXml, AddressType addressType)
        {
            this.AddressType = addressType;
            this.LDAXml = ldaXml;
        }

        public AddressType AddressType  { get; private set; }
        /// <summary>
        /// Walks LDAXml, Description, Device and the identification in turn, and gives an empty
        /// string when any link is null; otherwise it returns EncodedType as stored.
        /// </summary>
        public string DeviceEncodedType
        {
            get
            {
                if (this.LDAXml != null &&
                    this.LDAXml.Description != null &&
                    this.LDAXml.Description.Device != null &&
                    this.LDAXml.Description.Device.LanrovelSoftwareIdentification != null)
                {
                    return this.LDAXml.Description.Device.LanrovelSoftwareIdentification.EncodedType;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Same null walk as DeviceEncodedType, returning the stored Version or an empty string.
        /// </summary>
        public string DeviceVersion
        {
            get
            {
                if (this.LDAXml != null &&
                    this.LDAXml.Description != null &&
                    this.LDAXml.Description.Device != null &&
                    this.LDAXml.Description.Device.LanrovelSoftwareIdentification != null)
                {
                    return this.LDAXml.Description.Device.LanrovelSoftwareIdentification.Version;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public LDAXml LDAXml { get; private set; }

    }
}
