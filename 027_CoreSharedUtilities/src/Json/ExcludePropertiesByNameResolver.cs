/*
 * Serialization contract resolver that removes every property whose JSON name appears in a
 * configurable list. Other resolvers can derive from it to add more filtering.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Core.Shared.Utilities.Json
{
    /// <summary>
    /// Provides a <see cref="DefaultContractResolver"/> that skips writing any properties with the specified names.
    /// </summary>
    public class ExcludePropertiesByNameResolver : DefaultContractResolver
    {
        public string[] ExcludePropertiesByName { get; set; } = new string[0];

        /// <summary>
        /// The property list is built by the base resolver first, then filtered. Each JSON name is
        /// compared with string.Contains on the array, which is exact and case-sensitive. Excluding
        /// "Id" therefore keeps a property named "id".
        /// </summary>
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            var properties = base.CreateProperties(type, memberSerialization);
            var propertiesToExclude = properties.Where(p => ExcludePropertiesByName.Contains(p.PropertyName));

            return properties.Except(propertiesToExclude).ToList();
        }
    }
}
