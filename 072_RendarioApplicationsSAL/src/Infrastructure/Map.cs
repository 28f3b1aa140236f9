using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
	/// <summary>
	/// This class is used to map one type to another and for fast lookups in both directions.
	/// This class assumes that a 1 to 1 mapping between types is possible and trivial.
	/// </summary>
	/// <typeparam name="T1">The first type T1 to map.</typeparam>
	/// <typeparam name="T2">The second type T2 to map.</typeparam>
	public class Map<T1, T2> : IEnumerable
	{
		/// <summary>
		/// The .NET dictionary lookup used for forwarded lookups, i.e. given a T1 find a T2.
		/// The key is given the value. The mapping is a 1 to 1 mapping/lookup
		/// </summary>
		private readonly Dictionary<T1, T2> forward = new Dictionary<T1, T2>();
		
		/// <summary>
		/// The .NET dictionary lookup used for lookups in the opposite direction, i.e. given a T2 find the corresponding T1.
		/// The key is given the value. The mapping is a 1 to 1 mapping/lookup
		/// </summary>
		private readonly Dictionary<T2, T1> reverse = new Dictionary<T2, T1>();

		/// <summary>
		/// Indexer used.
		/// </summary>
		public Map()
		{
			// The indexers hold the same dictionaries as this map, not copies, so entries added
			// later are visible through them.
			Forward = new Indexer<T1, T2>(forward);
			Reverse = new Indexer<T2, T1>(reverse);
		}

		/// <summary>
		/// Insert a key/value pair into the dictionary.
		/// </summary>
		/// <param name="t1">The key.</param>
		/// <param name="t2">The value.</param>
		public void Add(T1 t1, T2 t2)
		{
			// If the second Add fails on a duplicate, the forward entry from the first Add is left
			// behind.
			forward.Add(t1, t2);
			reverse.Add(t2, t1);
		}

		/// <summary>
		/// Check if the dictionary contains a key..
		/// </summary>
		/// <param name="t1">The type of the key.</param>
		/// <returns>True if the key is present in the set.</returns>
		public bool Contains(T1 t1)
		{
			return forward.ContainsKey(t1);
		}

		/// <summary>
		/// Check if the dictionary contains a key..
		/// </summary>
		/// <param name="t2">The type of the key.</param>
		/// <returns>True if the key is present in the set.</returns>
		public bool Contains(T2 t2)
		{
			return reverse.ContainsKey(t2);
		}


		/// <summary>
		/// Implements indexer for <see cref="Map{T1,T2}">Map&lt;T1&gt;</see>
		/// </summary>
		public class Indexer<T3, T4>
		{
			private readonly Dictionary<T3, T4> dictionary;
			public Indexer(Dictionary<T3, T4> dictionary)
			{
				this.dictionary = dictionary;
			}

			public T4 this[T3 index]
			{
				get { return dictionary[index]; }
				// Setting through an indexer changes only one direction, so the two lookups can
				// drift apart.
				set { dictionary[index] = value; }
			}
		}

		/// <summary>
		/// Get the lookup representing a forward mapping, i.e. givin a T1, get a T2.
		/// </summary>
		public Indexer<T1, T2> Forward { get; private set; }
		
		/// <summary>
		/// Get the lookup representing a reverse mapping, i.e. givin a T2, get a T1.
		/// </summary>
		public Indexer<T2, T1> Reverse { get; private set; }

		public IEnumerator GetEnumerator()
		{
			// Only forward pairs are enumerated, as KeyValuePair<T1, T2> items.
			return forward.GetEnumerator();
		}
	}
}
