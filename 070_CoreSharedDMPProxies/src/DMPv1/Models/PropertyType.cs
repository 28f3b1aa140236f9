/*
 * Name and data-type text describing a property.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class PropertyType
    {
        public string Name { get; set; }

        public string DataType { get; set; }
    }
}
