/*
 * Wraps a private copy of the given elements and exposes only reading members, so later changes to
 * the source collection do not show through. The elements themselves are not cloned;
 * reference-type items stay shared with the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Bietet einen Readonly Zugriff auf eine GeneriCic List
    /// </summary>
    public class ReadOnlyList<TElement> : IElementCollection<TElement>, IEnumerable<TElement>
    {
        private readonly List<TElement> innerList;

        public ReadOnlyList(IEnumerable<TElement> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            // Null is rejected; an empty collection gives an empty list.
            innerList = new List<TElement>(collection);
        }

        /// <summary>
        /// Called with no arguments, this builds an empty list.
        /// </summary>
        public ReadOnlyList(params TElement[] elements)
        {
            if (elements == null)
                throw new ArgumentNullException("elements");

            innerList = new List<TElement>(elements.Length);
            foreach (var element in elements)
            {
                innerList.Add(element);
            }
        }

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        public IEnumerator<TElement> GetEnumerator()
        {
            // The inner list is never modified after construction, so its enumerators are never
            // invalidated.
            return innerList.GetEnumerator();
        }

        #endregion

        #region ICollection

        public void CopyTo(TElement[] array, int index)
        {
            innerList.CopyTo(array, index);
        }

        public int Count
        {
            get { return innerList.Count; }
        }

        #endregion

        #region IList<TElement> Members

        public bool Contains(TElement item)
        {
            return innerList.Contains(item);
        }

        public int IndexOf(TElement item)
        {
            return innerList.IndexOf(item);
        }

        public TElement this[int index]
        {
            // Out-of-range indexes throw ArgumentOutOfRangeException from the inner List.
            get { return innerList[index]; }
        }

        #endregion

        public TElement[] ToArray()
        {
            // Returns a new array on every call.
            return innerList.ToArray();
        }
    }
}
