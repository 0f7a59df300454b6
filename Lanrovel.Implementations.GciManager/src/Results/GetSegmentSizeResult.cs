/*
 * Holds one segment size value, fixed at construction because the setter is private.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class GetSegmentSizeResult : IGetSegmentSizeResult
    {
        public GetSegmentSizeResult(uint segmentSize)
        {
            SegmentSize = segmentSize;
        }

        public uint SegmentSize { get; private set; }
    }
}
