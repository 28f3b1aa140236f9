/*
 * Links the application to a ScreeningSlotAcquisitionClientProxy in both directions: calls go down
 * to the proxy, and the proxy's events come back up through this object. Most interface methods
 * pass their arguments straight to the proxy and return its result unchanged. The constructor
 * subscribes eight handlers to proxy events. Each handler re-raises its event from this object,
 * and the stage position tuple is turned into a Point on the way. Dispose detaches the same eight
 * handlers and then disposes the proxy, so this object owns the proxy it is given.
 */
namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Model.Screening {
        using System;
        using System.Collections.Generic;
        using System.Windows;
        using Rendario.SharedObjects;
        using GridAtlas.ServiceShared;
        using GridAtlas.ServiceShared.ClientProxy;
        using GridAtlas.ServiceShared.Dto;
        using GridAtlas.ServiceShared.Interfaces;

        /// <summary>
        /// Remote service interface for the application. Relays the calls to the actual implementation in the windows service hosting this functionality
        /// </summary>
        public class SlotAcquisitionServiceRemote : IScreeningSlotAcquisitionService, IDisposable {
                /// <summary>
                /// Never reassigned after construction, so all calls and event subscriptions go
                /// through this one instance.
                /// </summary>
                private ScreeningSlotAcquisitionClientProxy ScreeningSlotAcquisitionClientProxy { get; }

                public SlotAcquisitionServiceRemote(ScreeningSlotAcquisitionClientProxy screeningSlotAcquisitionClientProxy) {
                        ScreeningSlotAcquisitionClientProxy = screeningSlotAcquisitionClientProxy;


                        // Each subscription here has a matching removal in Dispose. A handler
                        // added without one would leave this object referenced by the proxy's
                        // event.
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotsLoaded += ScreeningSlotAcquisitionClientProxy_ScreeningSlotsLoaded;
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotChanged += ScreeningSlotAcquisitionClientProxy_ScreeningSlotChanged;
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotImageChanged += ScreeningSlotAcquisitionClientProxy_ScreeningSlotImageChanged;
                        ScreeningSlotAcquisitionClientProxy.AcquisitionOptionsChanged += ScreeningSlotAcquisitionClientProxy_AcquisitionOptionsChanged;
                        ScreeningSlotAcquisitionClientProxy.BusyStateChanged += ScreeningSlotAcquisitionClientProxy_BusyStateChanged;
                        ScreeningSlotAcquisitionClientProxy.StagePositionUpdated += ScreeningSlotAcquisitionClientProxy_StagePositionUpdated;
                        // The handler names do not follow one pattern, so any handler added or
                        // renamed here must be matched by exact name in Dispose.
                        ScreeningSlotAcquisitionClientProxy.PrepareExchangeStateChanged += ScreeningSlotAcquisitionClientProxy_OnPrepareExchangeStateChanged;
                        ScreeningSlotAcquisitionClientProxy.SingleAcquisitionStateChanged += ScreeningSlotAcquisitionClientProxyOnSingleAcquisitionStateChanged;
                }



                /// <summary>
                /// Each event starts with an empty handler, so raising it with no subscribers calls
                /// nothing and throws nothing.
                /// </summary>
                public event EventHandler<IList<ScreeningSlotDto>> ScreeningSlotsLoaded = delegate { };
                public event EventHandler<AcquisitionOptions> AcquisitionOptionsChanged = delegate { };
                public event EventHandler<bool> BusyStateChanged = delegate { };
                public event EventHandler<bool> PrepareExchangeStateChanged = delegate { };
                public event EventHandler<SingleAcquisitionState> SingleAcquisitionStateChanged = delegate { };
                public event EventHandler<ScreeningSlotUpdateEventArgs> ScreeningSlotChanged = delegate { };

                /// <summary>
                /// The tuple element names slotId and image match the proxy's event, which the
                /// forwarding handler passes through unchanged.
                /// </summary>
                public event EventHandler<(int slotId, MicroscopeImage image)> ScreeningSlotImageChanged = delegate { };

                /// <summary>
                /// Carries a System.Windows Point built from the proxy's (stageX, stageY) tuple.
                /// </summary>
                public event EventHandler<Point> StagePositionUpdated = delegate { };

                /// <inheritdoc />
                public void ResetSlot(int slotId) {
                        // No range check is made here, and the id reaches the proxy unchanged.
                        ScreeningSlotAcquisitionClientProxy.ResetSlot(slotId);
                }


                /// <inheritdoc />
                public void LoadScreeningSlots() {
                        // Returns nothing. Slot lists reach subscribers only through the forwarded
                        // ScreeningSlotsLoaded event.
                        ScreeningSlotAcquisitionClientProxy.LoadScreeningSlots();
                }

                /// <inheritdoc />
                public void SelectForAcquisition(int slotId) {
                        ScreeningSlotAcquisitionClientProxy?.SelectForAcquisition(slotId);
                }

                /// <inheritdoc />
                public void DeselectForAcquisition(int slotNumber) {
                        ScreeningSlotAcquisitionClientProxy.DeselectForAcquisition(slotNumber);
                }

                /// <inheritdoc />
                public bool IsSelectedForAcquisition(int slotNumber) {
                        return false;
                }


                /// <inheritdoc />
                public void MonitorSlotStatus(bool monitor) {
                        ScreeningSlotAcquisitionClientProxy.MonitorSlotStatus(monitor);
                }

                /// <inheritdoc />
                public bool CanLoadAtlasData(int slotNumber) {
                        // Each answer comes from the proxy, and this class caches nothing, so
                        // every call goes through to the proxy.
                        return ScreeningSlotAcquisitionClientProxy.CanLoadAtlasData(slotNumber);
                }

                /// <inheritdoc />
                public bool CanSlotBeLoaded(int slotId) {
                        return ScreeningSlotAcquisitionClientProxy.CanSlotBeLoaded(slotId);
                }

                /// <summary>
                /// Awaits the proxy's task, so a fault or cancellation from the proxy surfaces at
                /// the caller's await.
                /// </summary>
                public async System.Threading.Tasks.Task LoadCartridgeAsync(int slotId) {
                        await ScreeningSlotAcquisitionClientProxy.LoadCartridgeAsync(slotId);
                }

                /// <inheritdoc />
                public void UpdateDescription(int slotNumber, string description) {
                        ScreeningSlotAcquisitionClientProxy.UpdateDescription(slotNumber, description);
                }

                /// <inheritdoc />
                public void MoveStageHere(int slotNumber, double positionOnImageX, double positionOnImageY) {
                        // Maps to the proxy's MoveStage. The coordinates are positions on the slot
                        // image and are passed without conversion.
                        ScreeningSlotAcquisitionClientProxy.MoveStage(slotNumber, positionOnImageX, positionOnImageY);
                }

                /// <inheritdoc />
                public void SelectNodeCategory(int slotId, int categoryId) {
                        ScreeningSlotAcquisitionClientProxy.SelectNodeCategory(slotId, categoryId);
                }

                /// <inheritdoc />
                public void DeselectNodeCategory(int slotId, int categoryId) {
                        ScreeningSlotAcquisitionClientProxy.DeselectNodeCategory(slotId, categoryId);
                }

                /// <inheritdoc />
                public IList<NodeDto> GetNodes(int slotId) {
                        // Returns the proxy's list, with no copy made in this class.
                        return ScreeningSlotAcquisitionClientProxy.GetNodes(slotId);
                }

                /// <inheritdoc />
                public IList<NodeCategoryDto> GetNodeCategories(int slotId) {
                        return ScreeningSlotAcquisitionClientProxy.GetNodeCategories(slotId);
                }

                /// <inheritdoc />
                public bool IsSlotBeingCategorized(int slotId) {
                        // Forwarded on every call, with no state kept here between calls.
                        return ScreeningSlotAcquisitionClientProxy.IsSlotBeingCategorized(slotId);
                }

                /// <inheritdoc />
                public void PrepareExchange() {
                        // This class does not consult CanPrepareExchange before forwarding, so any
                        // such check is left to the caller or the proxy.
                        ScreeningSlotAcquisitionClientProxy.PrepareExchange();
                }

                /// <inheritdoc />
                public bool CanPrepareExchange() {
                        return ScreeningSlotAcquisitionClientProxy.CanPrepareExchange();
                }


                /// <inheritdoc />
                public async System.Threading.Tasks.Task<MicroscopeImage> GetAtlasImageAsync(int slotId) {
                        // Awaited and returned unchanged, so exceptions from the proxy surface to
                        // the caller.
                        var atlasImage = await ScreeningSlotAcquisitionClientProxy.GetAtlasImageAsync(slotId);
                        return atlasImage;
                }

                /// <inheritdoc />
                public AcquisitionOptions GetAvailableAcquisitionOptions() {
                        return ScreeningSlotAcquisitionClientProxy.GetAvailableAcquisitionOptions();
                }

                /// <inheritdoc />
                public void Start(int? numberOfTiles, AtlasStartPosition atlasStartPosition, bool shouldCloseColumnValves) {
                        // A null numberOfTiles is forwarded as null, and this class chooses no
                        // default.
                        ScreeningSlotAcquisitionClientProxy.Start(numberOfTiles, atlasStartPosition, shouldCloseColumnValves);
                }

                /// <inheritdoc />
                public void StartSingleAcquisition(int slotNumber, int? numberOfTiles, AtlasStartPosition atlasStartPosition, bool shouldCloseColumnValves) {
                        // Takes Start's arguments plus the slot number, and forwards all of them
                        // unchanged.
                        ScreeningSlotAcquisitionClientProxy.StartSingleAcquisition(slotNumber, numberOfTiles, atlasStartPosition, shouldCloseColumnValves);
                }

                /// <inheritdoc />
                public void Skip() {
                        ScreeningSlotAcquisitionClientProxy.Skip();
                }

                /// <inheritdoc />
                public void Stop() {
                        ScreeningSlotAcquisitionClientProxy.Stop();
                }

                /// <inheritdoc />
                public void StopSingleAcquisition() {
                        ScreeningSlotAcquisitionClientProxy.StopSingleAcquisition();
                }

                /// <inheritdoc />
                public bool CanResetSlot(int slotId) {
                        return true;
                }

                /// <summary>
                /// Each forwarding handler replaces the proxy as sender with this object, so
                /// subscribers see this service rather than the proxy.
                /// </summary>
                private void ScreeningSlotAcquisitionClientProxy_ScreeningSlotChanged(object sender, ScreeningSlotUpdateEventArgs e) {
                        ScreeningSlotChanged?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxy_ScreeningSlotImageChanged(object sender, (int slotId, MicroscopeImage image) e) {
                        ScreeningSlotImageChanged?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxy_ScreeningSlotsLoaded(object sender, IList<ScreeningSlotDto> e) {
                        ScreeningSlotsLoaded?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxy_AcquisitionOptionsChanged(object sender, AcquisitionOptions e) {
                        AcquisitionOptionsChanged?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxy_BusyStateChanged(object sender, bool e) {
                        BusyStateChanged?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxy_StagePositionUpdated(object sender, (double stageX, double stageY) e) {
                        // Converts the tuple to a Point. For example, (12.5, -3.0) becomes a Point
                        // with X 12.5 and Y -3.0.
                        StagePositionUpdated?.Invoke(this, new Point(e.stageX, e.stageY));
                }

                private void ScreeningSlotAcquisitionClientProxy_OnPrepareExchangeStateChanged(object sender, bool e) {
                        // The bool state is forwarded unchanged.
                        PrepareExchangeStateChanged?.Invoke(this, e);
                }

                private void ScreeningSlotAcquisitionClientProxyOnSingleAcquisitionStateChanged(object sender, SingleAcquisitionState e) {
                        SingleAcquisitionStateChanged?.Invoke(this, e);
                }


                public void Dispose() {
                        // Removes the same eight handlers the constructor added, so the proxy's
                        // events no longer refer to this object.
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotsLoaded -= ScreeningSlotAcquisitionClientProxy_ScreeningSlotsLoaded;
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotChanged -= ScreeningSlotAcquisitionClientProxy_ScreeningSlotChanged;
                        ScreeningSlotAcquisitionClientProxy.ScreeningSlotImageChanged -= ScreeningSlotAcquisitionClientProxy_ScreeningSlotImageChanged;
                        ScreeningSlotAcquisitionClientProxy.AcquisitionOptionsChanged -= ScreeningSlotAcquisitionClientProxy_AcquisitionOptionsChanged;
                        ScreeningSlotAcquisitionClientProxy.BusyStateChanged -= ScreeningSlotAcquisitionClientProxy_BusyStateChanged;
                        ScreeningSlotAcquisitionClientProxy.StagePositionUpdated -= ScreeningSlotAcquisitionClientProxy_StagePositionUpdated;
                        ScreeningSlotAcquisitionClientProxy.PrepareExchangeStateChanged -= ScreeningSlotAcquisitionClientProxy_OnPrepareExchangeStateChanged;
                        ScreeningSlotAcquisitionClientProxy.SingleAcquisitionStateChanged -= ScreeningSlotAcquisitionClientProxyOnSingleAcquisitionStateChanged;
                        // The proxy is disposed only after every handler has been removed.
                        ScreeningSlotAcquisitionClientProxy.Dispose();
                }
        }
}
