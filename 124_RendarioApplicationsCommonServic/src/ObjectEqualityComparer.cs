using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Compares two objects on the values and nested objects added to it, and names the ones that
    /// differ. Whatever was not added is not compared.
    /// </summary>
    public class ObjectEqualityComparer<T> : IEqualityComparer<T> where T : class
    {
        private readonly string _name;
        private readonly List<Func<T, T, IEnumerable<string>>> _comparisons = new List<Func<T, T, IEnumerable<string>>>();
        private readonly List<Func<T, int>> _hashes = new List<Func<T, int>>();

        public ObjectEqualityComparer(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Compares the value that the selector gives, with its Equals.
        /// </summary>
        public ObjectEqualityComparer<T> AddValueComparison<TValue>(Func<T, TValue> selector, string name)
        {
            _comparisons.Add((x, y) =>
            {
                var valueX = selector(x);
                var valueY = selector(y);
                return EqualityComparer<TValue>.Default.Equals(valueX, valueY)
                    ? Enumerable.Empty<string>()
                    : new[] { $"{_name}.{name}: {valueX} -> {valueY}" };
            });
            _hashes.Add(x => EqualityComparer<TValue>.Default.GetHashCode(selector(x)));
            return this;
        }

        /// <summary>
        /// Compares the object that the selector gives with the comparer for its type.
        /// </summary>
        public ObjectEqualityComparer<T> AddReferenceComparison<TReference>(Func<T, TReference> selector, ObjectEqualityComparer<TReference> comparer)
            where TReference : class
        {
            _comparisons.Add((x, y) => comparer.GetDiff(selector(x), selector(y)).Select(d => $"{_name}.{d}"));
            _hashes.Add(x => comparer.GetHashCode(selector(x)));
            return this;
        }

        /// <summary>
        /// Names each compared value that differs between the two objects, with both values.
        /// </summary>
        public IEnumerable<string> GetDiff(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return Enumerable.Empty<string>();
            }

            if (x == null || y == null)
            {
                return new[] { $"{_name}: {(x == null ? "null" : "set")} -> {(y == null ? "null" : "set")}" };
            }

            return _comparisons.SelectMany(c => c(x, y)).ToList();
        }

        public bool Equals(T x, T y)
        {
            return !GetDiff(x, y).Any();
        }

        public int GetHashCode(T obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return _hashes.Aggregate(17, (hash, h) => unchecked(hash * 31 + h(obj)));
        }
    }
}
