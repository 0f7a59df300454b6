/*
 * Wraps a byte array, and GetData returns that same array instance rather than a copy.
 */
namespace Lanrovel.Implementations.GciManager.Results
{
    using Model.GciManager;

    internal class ReadFileResult : IReadFileResult
    {
        /// <summary>
        /// Holds the caller's array by reference, so later changes to it remain visible through
        /// GetData.
        /// </summary>
        private readonly byte[] data;

        public ReadFileResult(byte[] data)
        {
            this.data = data;
        }

        public byte[] GetData()
        {
            return this.data;
        }
    }
}
