/*
 * Serves a fixed value for one parameter, configured in XML together with its data type, and
 * returns null for reads of any other parameter. Initialize selects the parameter id and stores
 * the raw Value and DataType strings. HandleRead converts them on each matching read, to the
 * matching .NET numeric type or kept as text.
 */
using System;
using System.Xml;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    internal class SimulateParameterValue : ReadHandler
    {
        const string Code = "Code";
        const string SubCode = "SubCode";
        const string Index = "Index";
        const string SubIndex = "SubIndex";

        private string parameterValue;
        private string dataType;

        public Model.Parameter.ParameterId ParameterId { get; private set; }

        public override void Initialize(XmlElement xmlElement)
        {
            // Code/SubCode takes precedence over Index/SubIndex. Index is hexadecimal and the rest
            // are decimal, all parsed with the invariant culture. With neither pair present, the
            // id falls back to IndexId(0, 0).
            if (xmlElement.HasAttribute(Code) && xmlElement.HasAttribute(SubCode))
                this.ParameterId = new Model.Parameter.CodeId(
                    Int32.Parse(xmlElement.GetAttribute(Code), System.Globalization.CultureInfo.InvariantCulture),
                    Int32.Parse(xmlElement.GetAttribute(SubCode), System.Globalization.CultureInfo.InvariantCulture));

            else if (xmlElement.HasAttribute(Index) && xmlElement.HasAttribute(SubIndex))
                this.ParameterId = new Model.Parameter.IndexId(
                    Int32.Parse(xmlElement.GetAttribute(Index), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture),
                    Int32.Parse(xmlElement.GetAttribute(SubIndex), System.Globalization.CultureInfo.InvariantCulture));
            else
                this.ParameterId = new Model.Parameter.IndexId(0, 0);

            // The value stays as text here, so a malformed or out-of-range Value is not caught
            // until the parameter is read.
            this.parameterValue = xmlElement.GetAttribute("Value");
            this.dataType = xmlElement.GetAttribute("DataType");
        }

        public override object HandleRead(SimulatedDevice device, Model.Parameter.ParameterId parameterId, object storedValue)
        {
            if (parameterId != this.ParameterId)
            {
                // Other parameter
                return null;
            }
            else
            {
                // Each conversion parses with the current culture and throws on bad text. For
                // example, UNSIGNED_8 with Value "300" raises OverflowException, and "abc" raises
                // FormatException. BITFIELD types reuse the unsigned types of the same width.
                switch (dataType)
                {
                    case "UNSIGNED_8":
                        return Convert.ToByte(this.parameterValue);

                    case "UNSIGNED_16":
                        return Convert.ToUInt16(this.parameterValue);

                    case "UNSIGNED_32":
                        return Convert.ToUInt32(this.parameterValue);

                    case "UNSIGNED_64":
                        return Convert.ToUInt64(this.parameterValue);

                    case "INTEGER_8":
                        return Convert.ToSByte(this.parameterValue);

                    case "INTEGER_16":
                        return Convert.ToInt16(this.parameterValue);

                    case "INTEGER_32":
                        return Convert.ToInt32(this.parameterValue);

                    case "BITFIELD_8":
                        return Convert.ToByte(this.parameterValue);

                    case "BITFIELD_16":
                        return Convert.ToUInt16(this.parameterValue);

                    case "BITFIELD_32":
                        return Convert.ToUInt32(this.parameterValue);

                    case "VISIBLE_STRING":
                        return this.parameterValue;

                    // Any other DataType reads as null, including ones with no case here such as
                    // INTEGER_64; this is the same result as a non-matching parameter.
                    default:
                        return null;
                }
            }
        }
    }
}
