/*
 * Offline sample store: inherits every read operation from the in-memory entity list.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System.Collections.Generic;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPSamples : OfflineDMPEntities<SampleModel>, IDMPSamples
    {
        public OfflineDMPSamples(IEnumerable<SampleModel> entities) : base(entities) { }
    }
}
