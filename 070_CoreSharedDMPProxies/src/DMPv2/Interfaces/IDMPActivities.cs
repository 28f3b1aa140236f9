/*
 * Lists, looks up and creates activities, always by string ids and with the caller's access token.
 * In the simulated implementation, a parent or id of an unsupported kind yields an empty list or
 * null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv2.Models.Activities;
using Core.Shared.DMPProxies.DMPv2.Models.Properties;

namespace Core.Shared.DMPProxies.DMPv2.Interfaces
{
    public interface IDMPActivities
    {
        Task<ICollection<IDMPActivity>> GetAllActivitiesAsync(string accessToken, string parentId = null);

        /// <summary>Null when no activity has the id.</summary>
        Task<IDMPActivity> GetActivityAsync(string id, string accessToken);

        /// <summary>
        /// The simulation creates only under a step parent, and the given status string becomes the
        /// new activity's Status unchanged.
        /// </summary>
        Task<IDMPActivity> CreateActivityAsync(string parentId, string name, string description, ActivityTypeSelectionModel type,
                                               ICollection<PropertyModel> properties, string status, string accessToken);
    }
}
