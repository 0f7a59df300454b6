using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// A read-only collection as the parts hand it out.
    /// </summary>
    public interface IReadOnlyCollection<TElement> : IElementCollection<TElement>
    {
    }

    /// <summary>
    /// A read-only copy of a sequence, as the parts create it.
    /// </summary>
    public class ReadOnlyCollection<TElement> : ReadOnlyList<TElement>, IReadOnlyCollection<TElement>
    {
        public ReadOnlyCollection(IEnumerable<TElement> collection)
            : base(collection)
        {
        }

        public ReadOnlyCollection(params TElement[] elements)
            : base(elements)
        {
        }
    }
}
