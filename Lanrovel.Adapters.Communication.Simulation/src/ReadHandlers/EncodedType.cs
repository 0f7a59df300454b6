using System;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    /// <summary>
    /// Reports the device identity's EncodedType for one configured parameter (as its product code where the
    /// parameter is a number) and returns null for every other parameter.
    /// </summary>
    public class EncodedType : ReadHandler
    {
        const string Code = "Code";
        const string SubCode = "SubCode";
        const string Index = "Index";
        const string SubIndex = "SubIndex";

        public EncodedType()
        { }

        public EncodedType(ParameterId parameterId)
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

            var encodedType = device.LxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType;
            // A parameter the description gives a 32-bit number (the controller platform's product code in 0x1018/2)
            // reads the identity's number; any other reads its text.
            return storedValue is uint ? ProductCode(encodedType) : encodedType;
        }

        /// <summary>
        /// The product code of an encoded type of the form TTTT#IIIIII#RR, as the controller platform's
        /// identification reads it: the hexadecimal type, its six index bits, then the reserved (or technology
        /// application) number in the low 10 bits, 0 where it is none (e.g. "Neutral"). Null for another form.
        /// </summary>
        private static object ProductCode(string encodedType)
        {
            var parts = encodedType.Split('#');
            if (parts.Length != 3 || parts[1].Length != 6 ||
                !uint.TryParse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var type))
            {
                return null;
            }

            var index = Convert.ToUInt32(parts[1], 2);
            uint.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out var reserved);
            return (((type << 6) + index) << 10) + reserved;
        }
    }
}
