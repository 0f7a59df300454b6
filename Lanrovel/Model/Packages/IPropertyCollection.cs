using System.Collections.Generic;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The named properties of a package manifest.
    /// </summary>
    public interface IPropertyCollection : IEnumerable<KeyValuePair<string, string>>
    {
        string this[string key] { get; }

        int Count { get; }

        bool Contains(string key);
    }
}
