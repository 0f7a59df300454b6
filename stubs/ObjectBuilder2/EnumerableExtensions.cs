// Stand-in for Unity's ObjectBuilder2 helpers (namespace Microsoft.Practices.ObjectBuilder2),
// which the Unity 5 package no longer has: the ForEach extension part 171 calls on a sequence.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item, in order.</summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (var item in sequence) action(item);
        }
    }
}
