/*
 * Holds a segment size and a set of supported services, plus a public Valid flag. The
 * parameterless constructor gives size 0 and all six service flags false. Equals compares size and
 * services and ignores Valid.
 */
using Soltano.Protocol.Gci;

namespace Soltano.Driver.UsbHash
{
    public class GciProperties
    {
        public uint SegmSize { get; }
        public SupportedServices SuppSvc { get; }

        public bool Valid = true;

        public GciProperties()
        {
            SegmSize = 0;
            SuppSvc = new SupportedServices(false, false, false, false, false, false);
        }

        public GciProperties(uint segmSize, SupportedServices suppSvc)
        {
            this.SegmSize = segmSize;
            this.SuppSvc = suppSvc;
        }

        public bool Equals(GciProperties gciProps)
        {
            return (this.SegmSize == gciProps.SegmSize && this.SuppSvc.Equals(gciProps.SuppSvc));
        }
    }
}
