/*
 * Offline file store: inherits every read operation from the in-memory entity list.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System.Collections.Generic;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPFiles : OfflineDMPEntities<FileModel>, IDMPFiles
    {
        public OfflineDMPFiles(IEnumerable<FileModel> entities) : base(entities) { }
    }
}
