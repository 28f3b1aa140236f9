/*
 * An activity type. The simulation sets both names to one V1 type name.
 */
namespace Core.Shared.DMPProxies.DMPv2.Models.Activities
{
    public class ActivityType
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }
}
