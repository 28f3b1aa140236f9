using System.Collections.Generic;

namespace Raldano.RootServiceDiscovery.Client;

/// <summary>A dictionary that keeps every value given for a key, such as repeated response headers.</summary>
public class Multimap<TKey, TValue> : Dictionary<TKey, IList<TValue>>
{
	public void Add(TKey key, TValue value)
	{
		if (!TryGetValue(key, out var values))
		{
			values = new List<TValue>();
			this[key] = values;
		}
		values.Add(value);
	}
}
