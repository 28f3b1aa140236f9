/*
 * Offline step store: inherits every read operation from the in-memory entity list.
 */
using Core.Shared.DMPProxies.DMPv1.Interfaces;
using Core.Shared.DMPProxies.DMPv1.Models;
using System.Collections.Generic;

namespace Core.Shared.DMPProxies.DMPv1.Offline
{
    public sealed class OfflineDMPSteps : OfflineDMPEntities<StepModel>, IDMPSteps
    {
        public OfflineDMPSteps(IEnumerable<StepModel> entities) : base(entities) { }
    }
}
