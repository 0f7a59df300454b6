/*
 * Holds one directory line string, fixed at construction because the setter is private.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class ReadDirNextResult : IReadDirNextResult
    {
        public ReadDirNextResult(string dirLine)
        {
            DirLine = dirLine;
        }

        public string DirLine { get; private set; }
    }
}
