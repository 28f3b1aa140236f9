/*
 * Offline thumbnail store: inherits every read operation from the in-memory entity list.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System.Collections.Generic;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPThumbnails : OfflineDMPEntities<ThumbnailModel>, IDMPThumbnails
    {
        public OfflineDMPThumbnails(IEnumerable<ThumbnailModel> entities) : base(entities) { }
    }
}
