/*
 * Builds on the name-exclusion resolver so that only properties that can be written are kept for
 * serialization.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Core.Shared.Utilities.Json
{
    public sealed class WritablePropertiesOnlyResolver : ExcludePropertiesByNameResolver
    {
        /// <summary>
        /// Applies the base name exclusion first, then drops every property whose Writable flag is
        /// false. Both filters must pass for a property to appear.
        /// </summary>
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            return base.CreateProperties(type, memberSerialization).Where(p => p.Writable).ToList();
        }
    }
}
