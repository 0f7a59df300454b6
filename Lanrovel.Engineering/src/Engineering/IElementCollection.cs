using System.Collections;
using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Defines all methods and properties for iterating over a <see cref="IElementCollection{T}"/> like
    /// <see cref="IList&lt;T&gt;"/>, <see cref="List&lt;T&gt;"/>, <see cref="IEnumerable&lt;T&gt;"/>
    /// or <see cref="ReadOnlyCollection&lt;T&gt;"/>
    /// </summary>
    public interface IElementCollection<TElement> : IEnumerable<TElement>, IEnumerable
    {
        /// <summary>
        /// Copies all elements of a <see cref="IElementCollection{T}"/> to a specified array index.
        /// </summary>
        /// <param name="array">Array of elements.</param>
        /// <param name="index">Array index for element position.</param>
        /// <seealso cref="ICollection&lt;T&gt;"/>
        void CopyTo(TElement[] array, int index);

        /// <summary>
        /// Gets the number of elements contained in the <see cref="IElementCollection{T}"/>.
        /// </summary>
        /// <returns>A number of elements contained in the collection.</returns>
        /// <seealso cref="ICollection&lt;T&gt;"/>
        int Count { get; }

        /// <summary>
        /// Checks if a <see cref="IElementCollection{T}"/> contains a specific element.
        /// </summary>
        /// <param name="item">The element to compare, type T.</param>
        /// <returns><c>true</c> when the element belongs to the collection, else <c>false</c>.</returns>
        /// <seealso cref="ICollection&lt;T&gt;"/>
        bool Contains(TElement item);

        /// <summary>
        /// Searches for a specific element and returns the position index.
        /// </summary>
        /// <returns>The search result, if not found -1 is returned.</returns>
        /// <seealso cref="IList&lt;T&gt;"/>
        int IndexOf(TElement item);

        /// <summary>
        /// Returns the element at the given position index.
        /// </summary>
        /// <param name="index">Position index.</param>
        /// <returns>Stored element.</returns>
        /// <seealso cref="IReadOnlyList&lt;T&gt;"/>
        TElement this[int index] { get; }

        /// <summary>
        /// Copies the elements of the collection to a new array of the same type.
        /// </summary>
        /// <returns>A copy of the collection.</returns>
        /// <seealso cref="List&lt;T&gt;"/>
        TElement[] ToArray();
    }
}
