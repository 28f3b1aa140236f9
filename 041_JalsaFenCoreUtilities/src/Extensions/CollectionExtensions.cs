/*
 * Helpers for splitting and joining delimited text, comparing two collections as multisets, making
 * read-only copies, adding in bulk, chunking, finding an index and copying into an array. No
 * method keeps state between calls. FromDelimitedString and Partition are iterators, so their work
 * runs only when the result is enumerated, and that includes Partition's argument checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalsaFen.Core.Utilities.Extensions
{
	public static class CollectionExtensions
	{
		#region Public Static Methods

		/// <summary>
		/// Iterates through a delimited string returning the values one by one.
		/// This method never throws.
		/// </summary>
		/// <param name="collection">A string</param>
		/// <param name="delimiter">A char used as delimiter. Defaults to ','</param>
		public static IEnumerable<string> FromDelimitedString(this string collection, char delimiter = ',')
		{
			// Null or empty input yields an empty sequence. Otherwise every piece is trimmed and
			// empty pieces are kept, e.g. "a, b,,c" gives "a", "b", "" and "c".
			if (string.IsNullOrEmpty(collection))
				yield break;

			string[] items;

			try
			{
				items = collection.Split(delimiter);
			}
			catch
			{
				// ignored
				yield break;
			}

			foreach (string item in items)
				yield return item.Trim();
		}

		/// <summary>
		/// Converts an IEnumerable to a delimited string (calls ToString on each member and 
		/// concatenates it to a string delimited by the delimiter with no space between them)
		/// </summary>
		public static string ToDelimitedString(this IEnumerable collection, string delimiter = ", ")
		{
			if (collection == null)
				return string.Empty;

			string excludeEnumsString = string.Empty;
			bool firstOne = true;

			foreach (object item in collection)
			{
				if (!firstOne)
				{
					excludeEnumsString += delimiter;
				}

				// A null item adds no text but still gets its delimiter, so [1, null, 2] becomes
				// "1, , 2" with the default delimiter.
				excludeEnumsString += item != null ? item.ToString() : null;

				if (firstOne)
				{
					firstOne = false;
				}
			}

			return excludeEnumsString;
		}

		/// <summary>
		/// Compares the two as multisets: order is ignored, but each value must occur the same
		/// number of times, e.g. {a, a, b} against {a, b, b} is false. A null collection equals a
		/// null or an empty one, in either direction.
		/// </summary>
		public static bool ContentIsSameAs<T>(this ICollection<T> collection, ICollection<T> otherCollection)
		{
			if (collection == null)
				return otherCollection.IsNullOrEmpty();

			if (otherCollection == null)
				return collection.Count == 0;

			if (collection.Count != otherCollection.Count)
				return false;

			// Nulls are counted here and filtered out below, because a Dictionary cannot take a
			// null key.
			if (collection.Count(x => x == null) != otherCollection.Count(x => x == null))
				return false;

			var collectionDistinctCounts = collection.Where(x => x != null).GroupBy(x => x).ToDictionary(x => x.Key, x => x.Count());
			var otherCollectionDistinctCounts = otherCollection.Where(x => x != null).GroupBy(x => x).ToDictionary(x => x.Key, x => x.Count());

			if (collectionDistinctCounts.Count != otherCollectionDistinctCounts.Count)
				return false;

			return collectionDistinctCounts.All(item => otherCollectionDistinctCounts.ContainsKey(item.Key) && otherCollectionDistinctCounts[item.Key] == item.Value);
		} 

		public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
		{
			return collection == null || collection.Count == 0;
		}

		/// <summary>
		/// Both overloads copy with ToList first, so later changes to the source do not show
		/// through the returned read-only list.
		/// </summary>
		public static IList<T> ToReadOnlyCopy<T>(this IEnumerable<T> list)
		{
			return new ReadOnlyCollection<T>(list.ToList());
		}

		public static IList<T> ToReadOnlyCopy<T>(this IList<T> list)
		{
			return new ReadOnlyCollection<T>(list.ToList());
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (T item in items)
				collection.Add(item);
		}

		public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> source)
		{
			// IDictionary.Add throws on a duplicate key, and the pairs added before it stay in the
			// dictionary.
			foreach (KeyValuePair<TKey, TValue> pair in source)
				dictionary.Add(pair);
		}

		/// <summary>
		/// Yields consecutive chunks of chunkSize items, and the last chunk may be shorter, e.g. 5
		/// items with chunkSize 2 give chunks of 2, 2 and 1.
		/// </summary>
		public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> source, int chunkSize)
		{
			if (source == null)
				throw new ArgumentNullException();

			if (chunkSize < 1)
				throw new ArgumentException("Invalid chunkSize: " + chunkSize);

			using (IEnumerator<T> sourceEnumerator = source.GetEnumerator())
			{
				IList<T> chunk = new List<T>();

				while (sourceEnumerator.MoveNext())
				{
					chunk.Add(sourceEnumerator.Current);

					if (chunk.Count != chunkSize)
						continue;

					yield return chunk;
					// A fresh list for each chunk keeps chunks already handed to the caller from
					// changing.
					chunk = new List<T>();
				}

				if (chunk.Any())
					yield return chunk;
			}
		}

		public static int IndexOf<T>(this IEnumerable<T> source, T item)
		{
			// Scans in order using object.Equals, so a null item matches the first null element;
			// returns -1 when nothing matches.
			var itemWithIndex = source.Select((x, i) => new { Index = i, Value = x }).FirstOrDefault(x => Equals(x.Value, item));
			return itemWithIndex?.Index ?? -1;
		}

		public static void CopyTo<T>(this IEnumerable<T> source, T[] array, int startIndex)
		{
			int lower = array.GetLowerBound(0);
			int upper = array.GetUpperBound(0);

			if (startIndex < lower)
				throw new ArgumentOutOfRangeException(nameof(startIndex), "The start index must be greater than or equal to the array lower bound");

			if (startIndex > upper)
				throw new ArgumentOutOfRangeException(nameof(startIndex), "The start index must be less than or equal to the array upper bound");

			var position = 0;

			foreach (T item in source)
			{
				// Items before the one that overflows are already written when this throws, e.g.
				// array length 3, startIndex 1 and three items fill indices 1 and 2, then fail.
				if (startIndex + position > upper)
					throw new ArgumentException("The array capacity is insufficient to copy all items from the source sequence");

				array[startIndex + position] = item;
				position++;
			}
		}

		#endregion
	}
}
