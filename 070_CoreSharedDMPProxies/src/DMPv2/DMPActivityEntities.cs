/*
 * Builds URLs on two base addresses and hands each, with the caller's access token, to the v2 HTTP
 * client, which returns typed results. Folder calls go to the aggregator; activity and thumbnail
 * calls go to the activity service. The list calls cast each returned Folder or Activity to its
 * interface, and a null response yields null rather than an empty list. The class serves as its
 * own Folders, Activities and Thumbnails views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Models;
using Core.Shared.DMPProxies.DMPv2.Interfaces;
using Core.Shared.DMPProxies.DMPv2.Models;
using Core.Shared.DMPProxies.DMPv2.Models.Activities;
using Core.Shared.DMPProxies.Interfaces;
using PropertyModel = Core.Shared.DMPProxies.DMPv2.Models.Properties.PropertyModel;

namespace Core.Shared.DMPProxies.Services
{
    /// <summary>
    /// The DMP V2 entities of a DMP server: folders from its aggregator, activities and thumbnails from its activity
    /// service, as JSON resources.
    /// </summary>
    public sealed class DMPActivityEntities : IDMPActivityEntities, IDMPFolders, IDMPActivities, IDMPThumbnails
    {
        private string AggregatorUrl { get; }
        private string ActivitiesUrl { get; }
        private IDMPHttpClientv2 HttpClient { get; }

        public DMPActivityEntities(string aggregatorUrl, string activitiesUrl, IDMPHttpClientv2 httpClient)
        {
            // Trailing slashes are trimmed so that appending "/folders" or "/activities" gives a
            // single slash; a null base stays null.
            AggregatorUrl = aggregatorUrl?.TrimEnd('/');
            ActivitiesUrl = activitiesUrl?.TrimEnd('/');
            HttpClient = httpClient;
        }

        public IDMPFolders Folders => this;
        public IDMPActivities Activities => this;
        public IDMPThumbnails Thumbnails => this;

        public async Task<ICollection<IDMPFolder>> GetAllFoldersAsync(string accessToken, bool allRoots = false, string parentId = null)
        {
            // allRoots takes precedence over parentId. A null parentId is sent as an empty
            // "parentId=", and "a b" is sent as "parentId=a%20b".
            var query = allRoots ? "allRoots=true" : $"parentId={Uri.EscapeDataString(parentId ?? string.Empty)}";
            var folders = await HttpClient.Get<List<Folder>>($"{AggregatorUrl}/folders?{query}", accessToken);
            return folders?.Cast<IDMPFolder>().ToList();
        }

        public Task<Folder> GetAllFoldersAsync(string accessToken, string[] scopes, bool describe, string name, int? skip, int? top)
        {
            // bool.ToString gives "False", so it is lowered to "false". With scopes {"x","y"} and
            // top 5 the query is "describe=false&scope=x&scope=y&top=5"; null scopes, name, skip
            // or top add nothing.
            var query = new List<string> { $"describe={describe.ToString().ToLowerInvariant()}" };
            query.AddRange((scopes ?? new string[0]).Select(scope => $"scope={Uri.EscapeDataString(scope)}"));
            if (name != null) query.Add($"name={Uri.EscapeDataString(name)}");
            if (skip != null) query.Add($"skip={skip}");
            if (top != null) query.Add($"top={top}");
            return HttpClient.Get<Folder>($"{AggregatorUrl}/folders/describe?{string.Join("&", query)}", accessToken);
        }

        /// <summary>
        /// A null id throws from Uri.EscapeDataString before any request is sent.
        /// </summary>
        public async Task<IDMPFolder> GetFolderAsync(string id, string accessToken)
            => await HttpClient.Get<Folder>($"{AggregatorUrl}/folders/{Uri.EscapeDataString(id)}", accessToken);

        public async Task<ICollection<IDMPActivity>> GetAllActivitiesAsync(string accessToken, string parentId = null)
        {
            var activities = await HttpClient.Get<List<Activity>>($"{ActivitiesUrl}/activities?parentId={Uri.EscapeDataString(parentId ?? string.Empty)}", accessToken);
            return activities?.Cast<IDMPActivity>().ToList();
        }

        public async Task<IDMPActivity> GetActivityAsync(string id, string accessToken)
            => await HttpClient.Get<Activity>($"{ActivitiesUrl}/activities/{Uri.EscapeDataString(id)}", accessToken);

        public async Task<IDMPActivity> CreateActivityAsync(string parentId, string name, string description, ActivityTypeSelectionModel type,
                                                            ICollection<PropertyModel> properties, string status, string accessToken)
        {
            // Only the type's Name is sent, and it is null when no type is given.
            var body = new { parentId, name, description, type = type?.Name, properties, status };
            return await HttpClient.Post<Activity, object>(body, $"{ActivitiesUrl}/activities", accessToken);
        }

        public Task<ThumbnailModel> GetThumbnailAsync(string id, int width, int height, string accessToken, string sourceMediaType,
                                                      string targetMediaType, string[] includePropertyFilters, string[] excludeFileFilters, int depth)
        {
            var query = new List<string>
            {
                $"width={width}", $"height={height}", $"depth={depth}",
                $"source={Uri.EscapeDataString(sourceMediaType)}", $"target={Uri.EscapeDataString(targetMediaType)}"
            };
            // Each filter becomes its own repeated parameter, and null filter arrays add none.
            query.AddRange((includePropertyFilters ?? new string[0]).Select(filter => $"includeProperty={Uri.EscapeDataString(filter)}"));
            query.AddRange((excludeFileFilters ?? new string[0]).Select(filter => $"excludeFile={Uri.EscapeDataString(filter)}"));
            // The client's task is returned without awaiting it, so errors surface when the caller
            // awaits.
            return HttpClient.Get<ThumbnailModel>($"{ActivitiesUrl}/thumbnails/{Uri.EscapeDataString(id)}?{string.Join("&", query)}", accessToken);
        }
    }
}
