/*
 * Pairs a directory handle with a directory line string, both set once in the constructor and
 * read-only from outside the class.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class ReadDirStartResult : IReadDirStartResult
    {
        public ReadDirStartResult(uint directoryHandle, string dirLine)
        {
            DirectoryHandle = directoryHandle;
            DirLine = dirLine;
        }

        public uint DirectoryHandle { get; private set; }

        public string DirLine { get; private set; }
    }
}
