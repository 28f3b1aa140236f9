/*
 * Builds in-memory entity models through a fluent chain: Seed sets the count and name prefix,
 * WithParent optionally supplies parents, and Build creates the entities with ids 1..n, fresh
 * ElementIds and current UTC dates, then returns them cast to T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.Helpers
{
    public sealed class EntityBuilder
    {
        private int NrOfEntities { get; set; }
        private string NamePrefix { get; set; }
        private IList<EntityBaseModel> ParentCollection { get; set; }
        private List<EntityBaseModel> Buffer { get; } = new List<EntityBaseModel>();
        /// <summary>
        /// Each access returns a new builder, so chains started from Instance never share state.
        /// </summary>
        public static EntityBuilder Instance => new EntityBuilder();

        private EntityBuilder()
        {
        }

        public EntityBuilder Seed(int nrOfEntities, string namePrefix = null)
        {
            Buffer.Clear();
            NrOfEntities = nrOfEntities;
            NamePrefix = namePrefix ?? string.Empty;
            // Clearing the parents here means WithParent must be called after Seed, or its list is
            // lost.
            ParentCollection = null;
            return this;
        }

        public EntityBuilder WithParent<T>(IEnumerable<T> parentCollection) where T : EntityBaseModel
        {
            ParentCollection = parentCollection.Cast<EntityBaseModel>().ToList();
            return this;
        }

        public IList<EntityBaseModel> Build()
        {
            return Build<EntityBaseModel>();
        }

        public IList<T> Build<T>(Action<(T instance, int index, int parentIndex, EntityBaseModel parent)> customInitializer = null) where T : EntityBaseModel, new()
        {
            // Buffer is not cleared here, so a second Build without a new Seed also returns the
            // entities from the first.
            Seed(customInitializer);
            return Buffer.Cast<T>().ToList();
        }

        private void Seed<T>(Action<(T instance, int index, int parentIndex, EntityBaseModel parent)> customInitializer) where T : EntityBaseModel, new()
        {
            for (var i = 0; i < NrOfEntities; i++)
            {
                EntityBaseModel parent = null;
                if (ParentCollection != null)
                {
                    // Parents are reused round-robin: 5 entities over 2 parents get parents
                    // 0,1,0,1,0; an empty parent list makes the modulo throw
                    // DivideByZeroException.
                    parent = ParentCollection[i % ParentCollection.Count];
                }

                var id = (i + 1).ToString();
                var entity = CreateEntity<T>(i, id, parent);

                if (customInitializer != null)
                {
                    // The third tuple value is i divided by the parent count (0,0,1,1,2 in the
                    // same example), or 0 with no parents; the initializer runs before buffering,
                    // so it can overwrite any field.
                    customInitializer((entity, i, i / ParentCollection?.Count ?? 0, parent));
                }

                this.Buffer.Add(entity);
            }
        }

        private T CreateEntity<T>(int index, string id, EntityBaseModel parent) where T : EntityBaseModel, new()
        {
            // The name is the prefix, or the type name, plus the 1-based index padded to five
            // digits, e.g. index 2 with prefix Run gives Run 00003.
            var entity = new T()
            {
                ParentId = parent?.Id ?? string.Empty,
                Id = id,
                ElementId = Guid.NewGuid().ToString(),
                Name = string.IsNullOrWhiteSpace(NamePrefix) ? $"{typeof(T).Name} {index + 1:D5}" : $"{NamePrefix} {index + 1:D5}",
                CreatorName = $"{nameof(EntityBuilder)}",
                CreationDate = DateTime.UtcNow,
                UpdateDate = DateTime.UtcNow
            };
            return entity;
        }
    }
}
