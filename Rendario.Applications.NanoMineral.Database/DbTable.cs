using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.NanoMineral.Database
{
    /// <summary>
    /// The rows of one table. Enumerating reads the stored rows; Add, Remove and Update are kept
    /// until the context's SaveChanges writes them.
    /// </summary>
    public class DbTable<T> : IEnumerable<T> where T : class
    {
        private readonly Func<IEnumerable<T>> _read;

        internal DbTable(Func<IEnumerable<T>> read)
        {
            _read = read;
        }

        internal List<T> Added { get; } = new List<T>();
        internal List<T> Removed { get; } = new List<T>();
        internal List<T> Updated { get; } = new List<T>();

        /// <summary>
        /// Rows added since the last save.
        /// </summary>
        public IReadOnlyList<T> AddedEntities => Added;

        internal bool HasChanges => Added.Count > 0 || Removed.Count > 0 || Updated.Count > 0;

        public void Add(T entity) => Added.Add(entity);

        public void AddRange(IEnumerable<T> entities) => Added.AddRange(entities);

        public void Remove(T entity)
        {
            if (!Added.Remove(entity))
                Removed.Add(entity);
        }

        public void Update(T entity)
        {
            if (!Added.Contains(entity) && !Updated.Contains(entity))
                Updated.Add(entity);
        }

        internal void AcceptChanges()
        {
            Added.Clear();
            Removed.Clear();
            Updated.Clear();
        }

        public IEnumerator<T> GetEnumerator() => _read().ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
