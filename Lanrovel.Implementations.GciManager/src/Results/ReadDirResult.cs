/*
 * Holds one directory text string, fixed at construction because the setter is private.
 */
using Lanrovel.Model.GciManager;

namespace Lanrovel.Implementations.GciManager.Results
{
    internal class ReadDirResult : IReadDirResult
    {
        public ReadDirResult(string dirText)
        {
            DirText = dirText;
        }

        public string DirText { get; private set; }
    }
}
