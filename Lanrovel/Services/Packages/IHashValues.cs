/*
 * Handles single hash values and hash lists. A list comes from CreateHashValueList with a file and
 * a case setting, and is filled by ReadHashValueList and by AddHashToList, which takes a server
 * address with each hash. SaveHashValueList writes it back.
 */
using Lanrovel.Engineering;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Creates, reads, adds and saves hash values and hash lists.
    /// </summary>
    [Service]
    public interface IHashValues
    {
        IHashValue CreateHashValue();

        IHashValue ReadHash(Stream stream);

        IHashValue ReadHash(FileInfo hashFile);

        IHashValue CalculateHash(FileInfo file);

        /// <summary>
        /// Takes two hash values and returns a single IHashValue.
        /// </summary>
        IHashValue AddHash(IHashValue hashValue1, IHashValue hashValue2);

        IHashValueList CreateHashValueList(FileInfo hashListFile, bool ignoreCase);

        void AddHashToList(IHashValueList hashValueList, string serverAddress, IHashValue hashValue);

        void SaveHashValueList(IHashValueList hashValueList);

        bool IsHashList(FileInfo hashListFile);

        void ReadHashValueList(IHashValueList hashValueList);
    }
}
