/*
 * A hash value that can be filled by computing over a stream, file or string, by parsing text, or
 * by reading a stream or hash file, and can then be written to a hash file.
 */
using System;
using System.IO;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A SHA-256 hash value.
    /// </summary>
    public interface IHashValue
    {
        void Compute(Stream stream);

        void Compute(FileInfo file);

        void Compute(string value);

        void Parse(string value);

        bool IsEmpty { get; }

        void Read(Stream stream);

        void Read(FileInfo hashFile);

        void Write(FileInfo hashFile);

        DateTime SaveTime { get; }

        IHashValue Add(IHashValue hashValue);
    }
}
