/*
 * Payload carrying only a new description for an activity.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class ActivityUpdateModel
    {
        public string Description { get; set; }
    }
}
