/*
 * Pairs a directory size with a free-space value, both stored as given and fixed after
 * construction.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class GetSizeDirResult : IGetSizeDirResult
    {
        public GetSizeDirResult(uint directorySize, uint freeSpace)
        {
            DirectorySize = directorySize;
            FreeSpace = freeSpace;
        }
        public uint DirectorySize { get; private set; }

        public uint FreeSpace { get; private set; }
    }
}
