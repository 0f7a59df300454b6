/*
 * Makes reads of a configured range of index parameters fail with InvalidOperationException,
 * simulating device read errors; reads outside the range return the stored value untouched. The
 * range is one id from Index/SubIndex, sub-indices 0 to 255 of one index from Index alone, or from
 * the first sub-index of MinIndex to the last of MaxIndex.
 */
using System;
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    internal class ReadObjectError : ReadHandler
    {
        IndexId minIndexId;
        IndexId maxIndexId;

        public override void Initialize(XmlElement xmlElement)
        {
            // Index, MinIndex and MaxIndex are read as hexadecimal and SubIndex as decimal, all
            // with the current culture. If none of these attribute sets is present, both bounds
            // keep their previous values.
            if (xmlElement.HasAttribute("Index") && xmlElement.HasAttribute("SubIndex"))
            {
                minIndexId = new IndexId(int.Parse(xmlElement.GetAttribute("Index"), NumberStyles.HexNumber), int.Parse(xmlElement.GetAttribute("SubIndex")));
                maxIndexId = minIndexId;
            }
            else if (xmlElement.HasAttribute("Index"))
            {
                minIndexId = new IndexId(int.Parse(xmlElement.GetAttribute("Index"), NumberStyles.HexNumber), 0);
                maxIndexId = new IndexId(int.Parse(xmlElement.GetAttribute("Index"), NumberStyles.HexNumber), 255);
            }
            else if (xmlElement.HasAttribute("MinIndex") && xmlElement.HasAttribute("MaxIndex"))
            {
                minIndexId = new IndexId(int.Parse(xmlElement.GetAttribute("MinIndex"), NumberStyles.HexNumber), 0);
                maxIndexId = new IndexId(int.Parse(xmlElement.GetAttribute("MaxIndex"), NumberStyles.HexNumber), 255);
            }
        }

        public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
        {
            // A non-index id gives a null indexId; such reads return the stored value.
            IndexId indexId = parameterId as IndexId;

            if (ReferenceEquals(indexId, null))
            {
                // Other parameters
                return storedValue;
            }

            // Both bounds are inclusive. For example, with Index="1018" the bounds are 0x1018/0
            // and 0x1018/255, and ids between them throw.
            if (indexId > maxIndexId)
            {
                // Other parameters
                return storedValue;
            }
            else if (indexId < minIndexId)
            {
                // Other parameters
                return storedValue;
            }
            else
            {
                // Simulate read error
                throw new InvalidOperationException("Simulated read error");
            }
        }
    }
}
