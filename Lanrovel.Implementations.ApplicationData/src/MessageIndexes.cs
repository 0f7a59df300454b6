namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// The codes a loader archive (.lfl) refuses a download set with, as a device application
    /// (.lda) gives them: another file in the set (1), an archive that cannot be read (7).
    /// </summary>
    internal static class MessageIndexes
    {
        public const int OAFRestriktionOnlyOneFileOfThisType = 1;

        public const int FileStateFails = 7;
    }
}
