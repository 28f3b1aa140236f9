/*
 * Formats a dictionary as text such as {a=1,b=2}, in the dictionary's enumeration order. A null
 * value prints as "a=", and a null dictionary throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Types
{
    public static class DictionaryExtensionMethods
    {
        public static string ItemsToString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null) throw new ArgumentNullException("dictionary");
            var items = dictionary.Select(kvp => kvp.Key + "=" + kvp.Value);
            return "{" + string.Join(",", items) + "}";
        }
    }
}
