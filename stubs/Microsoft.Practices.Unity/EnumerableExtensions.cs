// Stand-in for Microsoft.Practices.ObjectBuilder2.EnumerableExtensions (old Unity API): runs an action
// on each item of a sequence.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (TItem item in sequence)
            {
                action(item);
            }
        }
    }
}
