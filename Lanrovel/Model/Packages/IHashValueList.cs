using System;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Hash values by name (content type or server address), kept in a file.
    /// </summary>
    public interface IHashValueList : IDisposable
    {
        void Add(string name, IHashValue value);

        bool Contains(string name);

        IReadOnlyCollection<string> Names { get; }

        IHashValue this[string name] { get; set; }

        void Clear();

        void Read();

        void Write();
    }
}
