/*
 * A named string property that can be given when an activity is created.
 */
namespace Core.Shared.DMPProxies.DMPv2.Models.Properties
{
    public class PropertyModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
