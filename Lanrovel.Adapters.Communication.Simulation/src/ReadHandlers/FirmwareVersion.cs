using System;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    /// <summary>
    /// Reports the device identity's Version for one configured parameter (as a number where the parameter is
    /// one) and returns null for every other parameter.
    /// </summary>
    public class FirmwareVersion : ReadHandler
    {
        const string Code = "Code";
        const string SubCode = "SubCode";
        const string Index = "Index";
        const string SubIndex = "SubIndex";

        public FirmwareVersion()
        { }

        public FirmwareVersion(ParameterId parameterId)
        {
            this.ParameterId = parameterId;
        }

        public ParameterId ParameterId { get; private set; }

        /// <summary>
        /// A Code/SubCode pair takes priority over Index/SubIndex, and Index is hex. With neither
        /// pair, the handler matches IndexId(0, 0).
        /// </summary>
        public override void Initialize(XmlElement xmlElement)
        {
            if (xmlElement.HasAttribute(Code) && xmlElement.HasAttribute(SubCode))
                this.ParameterId = new CodeId(
                    Int32.Parse(xmlElement.GetAttribute(Code), CultureInfo.InvariantCulture),
                    Int32.Parse(xmlElement.GetAttribute(SubCode), CultureInfo.InvariantCulture));

            else if (xmlElement.HasAttribute(Index) && xmlElement.HasAttribute(SubIndex))
                this.ParameterId = new IndexId(
                    Int32.Parse(xmlElement.GetAttribute(Index), NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                    Int32.Parse(xmlElement.GetAttribute(SubIndex), CultureInfo.InvariantCulture));
            else
                this.ParameterId = new IndexId(0, 0);
        }

        public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
        {
            if (parameterId != this.ParameterId)
            {
                return null;
            }

            var identification = device.LxdDevice.Identity.LanrovelSoftwareIdentification;
            // A parameter the description gives a 32-bit number (a revision such as 0x1018/3 or 0x2018/3) reads the
            // major version in the high and the minor in the low 16 bits, as the identifications split it.
            return storedValue is uint
                ? (object)(((uint)identification.TypedVersion.Major << 16) | (uint)identification.TypedVersion.Minor)
                : identification.Version;
        }
    }
}
