/*
 * Extension helpers that join sequences into delimited text, split delimited text back into
 * trimmed items, test collections for emptiness, merge pairs into dictionaries and cut sequences
 * into fixed-size chunks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Core.Shared.Utilities.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// A null collection gives an empty string. Each item goes through
        /// StringBuilder.Append(object), so a null item adds nothing but keeps its delimiters: [1,
        /// null, 3] gives "1, , 3".
        /// </summary>
        public static string ToDelimitedString(this IEnumerable collection, string delimiter = ", ")
        {
            if (collection == null)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            bool firstEntry = true;
            foreach (var item in collection)
            {
                if (!firstEntry)
                {
                    result.Append(delimiter);
                }

                result.Append(item);
                if (firstEntry)
                {
                    firstEntry = false;
                }
            }

            return result.ToString();
        }

        public static IEnumerable<string> ToCollection(this string value, char delimiter = ',')
        {
            // Entries are trimmed and empty ones dropped, so "a, ,b," gives ["a", "b"]. The result
            // is evaluated lazily by LINQ.
            return string.IsNullOrEmpty(value) ? Enumerable.Empty<string>() : value.Split(delimiter).Select(x => x.Trim()).Where(x => !string.IsNullOrEmpty(x));
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T>? collection)
        {
            return (collection == null || collection.Count == 0);
        }

        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> range, bool replaceExistingValues = false)
        {
            foreach (var item in range)
            {
                // New keys are added; an existing key keeps its value unless replaceExistingValues
                // is set. Duplicate keys inside the range resolve the same way in order.
                if (!dictionary.ContainsKey(item.Key))
                {
                    dictionary.Add(item.Key, item.Value);
                }
                else if (replaceExistingValues)
                {
                    dictionary[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// Chunks are built lazily from one shared enumerator, so the source is enumerated only
        /// once. 12 items with chunkSize 5 give chunks of 5, 5 and 2. A chunkSize of zero or less
        /// is never reached by the count, so all items land in a single chunk.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> source, int chunkSize)
        {
            using var enumerator = source.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var chunk = new List<T>();
                do
                {
                    chunk.Add(enumerator.Current);
                } while (chunk.Count != chunkSize && enumerator.MoveNext());

                if (chunk.Any())
                {
                    yield return chunk;
                }
            }
        }
    }
}
