using System;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    /// <summary>
    /// Reports the device identity's EncodedType for one configured parameter and returns null for
    /// every other parameter.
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

            return device.LxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType;
        }
    }
}
