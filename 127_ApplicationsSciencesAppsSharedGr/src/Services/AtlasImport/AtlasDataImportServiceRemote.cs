/*
 * Implements the atlas import service by forwarding every query to a client proxy and relaying the
 * proxy's events to this object's subscribers. The constructor subscribes to the proxy's
 * slot-update and alignment events, and the private handlers re-raise them unchanged. The
 * data-usage check event has no storage of its own: its accessors attach and detach handlers
 * directly on the proxy. Each query method returns whatever the proxy returns, adding no caching
 * or checks.
 */
using System;
using System.Collections.Generic;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.ClientProxy;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto.AtlasImport;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Alignment;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Services.AtlasImport
{
    public class AtlasDataImportServiceRemote : IAtlasDataImportService
    {
        private AtlasDataImportClientProxy AtlasDataImportClientProxy { get; }

        public event EventHandler<IReadOnlyCollection<int>> SlotsDataUpdated;
        public event EventHandler<AlignmentTransformationEventArgs> AlignmentPerformed;
        /// <summary>
        /// Handlers added here live on the proxy, so they are raised by the proxy itself, and
        /// removal works only through this same accessor or the proxy.
        /// </summary>
        public event EventHandler<AtlasDataUsageCheckEventArgs> AtlasDataUsageCheckRequested
        {
            add => AtlasDataImportClientProxy.AtlasDataUsageCheckRequested += value;
            remove => AtlasDataImportClientProxy.AtlasDataUsageCheckRequested -= value;
        }

        public AtlasDataImportServiceRemote(AtlasDataImportClientProxy atlasDataImportClientProxy)
        {
            // No null check is made, so a null proxy makes the next line throw
            // NullReferenceException.
            AtlasDataImportClientProxy = atlasDataImportClientProxy;
            // Subscribing at construction means proxy events are observed from the start, whether
            // or not anyone has yet subscribed to this service's events.
            AtlasDataImportClientProxy.SlotsDataUpdated += OnSlotsDataUpdated;
            AtlasDataImportClientProxy.AlignmentPerformed += OnAlignmentPerformed;
        }

        public string GetScreeningSessionLocationReference()
        {
            return AtlasDataImportClientProxy.GetScreeningSessionLocationReference();
        }

        public SlotUpdateDto GetUpdatedSlot(string locationReference)
        {
            return AtlasDataImportClientProxy.GetUpdatedSlot(locationReference);
        }

        public SlotImportDto GetLoadedSlot()
        {
            return AtlasDataImportClientProxy.GetLoadedSlot();
        }

        public SlotImportDto GetSlot(int slotId)
        {
            return AtlasDataImportClientProxy.GetSlot(slotId);
        }

        public MicroscopeImage GetAtlasImage(int slotId, bool thumbnail)
        {
            return AtlasDataImportClientProxy.GetAtlasImage(slotId, thumbnail);
        }

        /// <summary>
        /// Overload addressing the atlas by location reference instead of by slot id.
        /// </summary>
        public MicroscopeImage GetAtlasImage(string locationReference, bool thumbnail)
        {
            return AtlasDataImportClientProxy.GetAtlasImage(locationReference, thumbnail);
        }

        public MicroscopeImage GetAtlasTileImage(string locationReference, int tileId)
        {
            return AtlasDataImportClientProxy.GetAtlasTileImage(locationReference, tileId);
        }

        /// <summary>
        /// The proxy's sender is passed through, so handlers see the proxy, not this service, as
        /// sender. With no subscribers the null-conditional invoke does nothing.
        /// </summary>
        private void OnSlotsDataUpdated(object sender, IReadOnlyCollection<int> e)
        {
            SlotsDataUpdated?.Invoke(sender, e);
        }

        private void OnAlignmentPerformed(object sender, AlignmentTransformationEventArgs e)
        {
            AlignmentPerformed?.Invoke(sender, e);
        }
    }
}
