/*
 * Answers reads of one Code/SubCode parameter with a 14-character identification string built from
 * the simulated device's software identity, and returns null for any other parameter. The id must
 * be set by Initialize or the one-argument constructor before reads are handled.
 */
using System.Globalization;
using System.Text;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    public class Ekz : ReadHandler
    {
        public Ekz()
        { }

        public Ekz(ParameterId parameterId)
        {
            this.ParameterId = parameterId;
        }

        public ParameterId ParameterId { get; private set; }

        public override void Initialize(XmlElement xmlElement)
        {
            // Both attributes are parsed as invariant decimal integers, so a missing or
            // non-numeric one makes int.Parse throw.
            this.ParameterId = new CodeId(
                int.Parse(xmlElement.GetAttribute("Code"), CultureInfo.InvariantCulture),
                int.Parse(xmlElement.GetAttribute("SubCode"), CultureInfo.InvariantCulture));
        }

        public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
        {
            if (parameterId != this.ParameterId)
            {
                return null;
            }

            var identity = device.LxdDevice.Identity.LanrovelSoftwareIdentification;

            var value = new StringBuilder(20);

            value.Append("33S");
            value.Append(identity.EncodedType);

            // Example: EncodedType "AB" gives "33SAB", which is padded to "33SAB____"; version 1.2
            // then gives "33SAB____12000", exactly 14 characters. The string always reaches 14
            // characters, so the cut below cannot fail. A longer type pushes the version digits
            // past the cut.
            while (value.Length < 9)
            {
                value.Append('_');
            }

            value.Append(identity.TypedVersion.Major);
            value.Append(identity.TypedVersion.Minor);
            value.Append("000");

            var maxLength = 14;

            return value.ToString(0, maxLength);
        }
    }
}
