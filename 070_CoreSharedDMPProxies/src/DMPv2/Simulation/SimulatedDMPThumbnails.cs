/*
 * Answers thumbnail requests by looking up the V1 thumbnail named in a "thumbnail/" id, the form
 * Fill writes into ThumbnailId. The size, media types, filters and depth do not change the result.
 */
using System.Threading.Tasks;
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using static Core.Shared.DMPProxies.Simulation.SimulatedDMPFolders;

namespace Core.Shared.DMPProxies.Simulation
{
    /// <summary>
    /// The thumbnails of the simulated V1 entities, as stored (no rendering to the requested size).
    /// </summary>
    public sealed class SimulatedDMPThumbnails : DMPv2.Interfaces.IDMPThumbnails
    {
        internal const string Thumbnail = "thumbnail";

        private IDMPEntities Entities { get; }

        public SimulatedDMPThumbnails(IDMPEntities entities)
        {
            Entities = entities;
        }

        public async Task<ThumbnailModel> GetThumbnailAsync(string id, int width, int height, string accessToken, string sourceMediaType,
                                                            string targetMediaType, string[] includePropertyFilters,
                                                            string[] excludeFileFilters, int depth)
        {
            var (kind, entityId) = Split(id);
            // Any id without the thumbnail prefix, such as "project/1" or a bare V1 id, returns
            // null without a lookup.
            return kind == Thumbnail ? await Entities.Thumbnails.GetAsync(accessToken, entityId) : null;
        }
    }
}
