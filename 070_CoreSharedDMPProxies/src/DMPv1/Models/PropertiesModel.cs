/*
 * Wrapper holding a list of property values sent together.
 */
using System.Collections.Generic;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class PropertiesModel
    {
        public List<PropertyModel> Properties { get; set; }
    }
}
