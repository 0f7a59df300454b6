using System.Collections.Generic;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Named string properties of a package or module.
    /// </summary>
    public interface IPropertyCollection : IEnumerable<KeyValuePair<string, string>>
    {
        bool Contains(string key);

        IEnumerable<string> Keys { get; }

        void AddProperty(string key, string value);

        string this[string key] { get; set; }

        int Count { get; }
    }
}
