/*
 * Returns a fixed string, set by the constructor or from XML, for one Code/SubCode parameter, and
 * null for a null id or any other parameter.
 */
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    public class StringCode : ReadHandler
    {
        public StringCode()
        { }

        public StringCode(ParameterId parameterId, string value)
        {
            this.ParameterId = parameterId;
            this.Value = value;
        }

        public ParameterId ParameterId { get; private set; }

        public string Value { get; private set; }

        public override void Initialize(XmlElement xmlElement)
        {
            // Code and SubCode must both be invariant decimal integers, or int.Parse throws. Value
            // is kept exactly as written.
            this.ParameterId = new CodeId(
                int.Parse(xmlElement.GetAttribute("Code"), CultureInfo.InvariantCulture),
                int.Parse(xmlElement.GetAttribute("SubCode"), CultureInfo.InvariantCulture));
            this.Value = xmlElement.GetAttribute("Value");
        }

        public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
        {
            // A null id is turned away before the comparison with the configured id.
            if (parameterId == null)
            {
                return null;
            }

            if (parameterId != this.ParameterId)
            {
                return null;
            }
            return this.Value;
        }
    }
}
