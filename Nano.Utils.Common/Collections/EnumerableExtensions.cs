// Nano.Utils.Common.Collections: collection helpers that the mineral libraries call; no part holds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nano.Utils.Common.Collections
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the source itself when it already is an array, else a new array.
        /// </summary>
        public static T[] ToArrayIfNotAlready<T>(this IEnumerable<T> source)
        {
            return source as T[] ?? source.ToArray();
        }

        public static IEnumerable<TResult> SelectWithIndex<T, TResult>(this IEnumerable<T> source, Func<T, int, TResult> selector)
        {
            return source.Select(selector);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Merges this dictionary into the running aggregate and returns the aggregate; a null
        /// aggregate starts as a copy of this one. Later keys overwrite earlier ones.
        /// </summary>
        public static Dictionary<TKey, TValue> AddThisDictionaryToTheRunningAggregate<TKey, TValue>(this IDictionary<TKey, TValue> source,
            Dictionary<TKey, TValue> aggregate)
        {
            var result = aggregate ?? new Dictionary<TKey, TValue>();
            foreach (var kvp in source)
                result[kvp.Key] = kvp.Value;

            return result;
        }

        /// <summary>
        /// Pairs the two sequences item by item; they must be of the same length.
        /// </summary>
        public static IEnumerable<TResult> EquiZip<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second,
            Func<TFirst, TSecond, TResult> resultSelector)
        {
            var firstList = first.ToList();
            var secondList = second.ToList();
            if (firstList.Count != secondList.Count)
                throw new InvalidOperationException("The sequences are not of the same length");

            return firstList.Zip(secondList, resultSelector);
        }

        public static TValue GetOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }
    }
}
