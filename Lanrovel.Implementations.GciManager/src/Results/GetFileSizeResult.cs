/*
 * Holds one file size value, fixed at construction because the setter is private.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class GetFileSizeResult : IGetFileSizeResult
    {
        public GetFileSizeResult(uint fileSize)
        {
            FileSize = fileSize;
        }

        public uint FileSize { get; private set; }
    }
}
