/*
 * Generic in-memory entity store used for offline operation. The constructor copies the given
 * entities into a list that subclasses share and may append to, and the read methods answer from
 * that list with completed tasks. Access tokens and timeouts are accepted only to satisfy the
 * interface and are never read. Version queries report a single entry that marks the entity
 * service as offline.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public class OfflineDMPEntities<T> : IDMPEntity<T> where T : EntityBaseModel
    {
        /// <summary>
        /// Shared with subclasses such as the dataset store, which append to it; this is the only
        /// storage.
        /// </summary>
        protected List<T> Entities { get; } = new List<T>();


        public OfflineDMPEntities(IEnumerable<T> entities)
        {
            // AddRange copies the element references, so later changes to the source collection do
            // not add or remove entries here, while edits to the entity objects themselves are
            // shared.
            Entities.AddRange(entities);
        }

        public Task<IReadOnlyDictionary<string, string>> GetVersionsAsync(TimeSpan timeout = default)
        {
            // A single key for the entity service mapped to the offline marker, so callers can
            // tell they are not talking to a live service.
            Dictionary<string, string> versions = new Dictionary<string, string>
            {
                { Constants.DMPEntityService, Utilities.Constants.Offline }
            };

            return Task.FromResult((IReadOnlyDictionary<string, string>)versions);
        }

        /// <summary>
        /// Returns the first entity whose Id equals id by ordinal string comparison, or null when
        /// none matches.
        /// </summary>
        public Task<T> GetAsync(string accessToken, string id, TimeSpan timeout = default)
        {
            return Task.FromResult(Entities.FirstOrDefault(x => x.Id == id));
        }

        public Task<ICollection<T>> GetAllAsync(string accessToken, TimeSpan timeout = default)
        {
            // ToList returns a new list, so callers can add or remove items without touching the
            // store, but the items are the stored instances.
            return Task.FromResult((ICollection<T>)Entities.ToList());
        }

        public Task<ICollection<T>> GetByParentAsync(string accessToken, string parentId, TimeSpan timeout = default)
        {
            // Exact string match on ParentId; passing null returns the entities whose ParentId is
            // null, and an unknown parent returns an empty list.
            return Task.FromResult((ICollection<T>)Entities.Where(entity => entity.ParentId == parentId).ToList());
        }


    }
}
