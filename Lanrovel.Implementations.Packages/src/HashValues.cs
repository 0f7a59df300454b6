/*
 * Provides hash operations behind IHashValues by creating, reading and computing HashValue
 * objects, and leaves addition to the first operand. Hash lists are created as case-sensitive or
 * case-invariant HashValueList instances bound to a file. They are then filled with AddHashToList,
 * saved with SaveHashValueList or loaded with ReadHashValueList. Those three methods cast the
 * interface to HashValueList, so they need a list of that class, such as one from
 * CreateHashValueList.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages
{
    [Component]
    class HashValues : IHashValues
    {
        #region IHashValues Members

        public IHashValue CreateHashValue()
        {
            return new HashValue();
        }

        public IHashValue ReadHash(Stream stream)
        {
            HashValue hashValue = new HashValue();
            hashValue.Read (stream);
            return hashValue;
        }

        public IHashValue ReadHash(FileInfo hashFile)
        {
            HashValue hashValue = new HashValue();
            hashValue.Read (hashFile);
            return hashValue;
        }

        public IHashValue CalculateHash(FileInfo file)
        {
            HashValue hashValue = new HashValue();
            hashValue.Compute (file);
            return hashValue;
        }

        public IHashValue AddHash(IHashValue hashValue1, IHashValue hashValue2)
        {
            // Only the first operand is checked because Add is called on it; hashValue2 is passed
            // on unchanged.
            if (hashValue1 == null) throw new ArgumentNullException("hashValue1");
            return hashValue1.Add(hashValue2);
        }

        #endregion

        #region IHashValueList Members

        public IHashValueList CreateHashValueList(FileInfo hashListFile, bool ignoreCase)
        {
            // HashValueListCaseInvariant is used when ignoreCase is set; it is held as a
            // HashValueList, so the later casts in this class accept it.
            HashValueList list = ignoreCase ? new HashValueListCaseInvariant() : new HashValueList();
            list.SetHashListFile(hashListFile);
            return list;
        }

        public void AddHashToList(IHashValueList hashValueList, string serverAddress, IHashValue hashValue)
        {
            ((HashValueList)hashValueList).Add(serverAddress, hashValue);
        }

        public void SaveHashValueList(IHashValueList hashValueList)
        {
            ((HashValueList)hashValueList).Write();
        }

        public bool IsHashList(FileInfo hashListFile)
        {
            return HashValueList.IsHashList(hashListFile);
        }

        public void ReadHashValueList(IHashValueList hashValueList)
        {
            ((HashValueList) hashValueList).Read();
        }

        #endregion
    }
}
