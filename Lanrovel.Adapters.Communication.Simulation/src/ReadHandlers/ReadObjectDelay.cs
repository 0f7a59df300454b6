/*
 * Delays reads of a configured range of index parameters to simulate a slow device, and always
 * returns the stored value unchanged. Initialize turns the XML attributes into an inclusive
 * min/max IndexId range and a delay in milliseconds. HandleRead blocks the calling thread for that
 * delay whenever the requested id falls inside the range.
 */
using System.Globalization;
using System.Xml;
using Lanrovel.Model.Parameter;
namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
    class ReadObjectDelay : ReadHandler
    {
        IndexId minIndexId;
        IndexId maxIndexId;
        int delayInMilliSeconds;

        public override void Initialize(XmlElement xmlElement)
        {
            // Index, MinIndex and MaxIndex are hexadecimal; SubIndex and Delay are decimal. Index
            // alone covers sub-indices 0 to 255 of that index: for example, Index="2000" spans
            // 0x2000/0 to 0x2000/255. MinIndex/MaxIndex span from the first sub-index of one index
            // to the last sub-index of the other.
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

            delayInMilliSeconds = int.Parse(xmlElement.GetAttribute("Delay"));
        }

        public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
        {
            IndexId indexId = parameterId as IndexId;

            if (null != indexId)
            {
                // Both bounds are inclusive, and ordering comes from IndexId's comparison
                // operators. Only ids above max or below min skip the sleep.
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
                    // Simulate read delay
                    System.Threading.Thread.Sleep(delayInMilliSeconds);
                    return storedValue;
                } 
            }
            else
            {
                // Ids that are not an IndexId, such as a CodeId, are never delayed.
                return storedValue;
            }
        }
    }
}
