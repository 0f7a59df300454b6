/*
 * Holds one file handle value, fixed at construction because the setter is private.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class OpenFileResult : IOpenFileResult
    {
        public OpenFileResult(uint fileHandle)
        {
            FileHandle = fileHandle;
        }

        public uint FileHandle { get; private set; }
    }
}
