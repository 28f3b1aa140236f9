/*
 * Simulates a sample loader with no hardware behind it. It builds one cassette of 12 slots in
 * fully automated mode (otherwise 3 slots) plus one stage slot, and places samples in them at
 * construction. A slot's StartTransfer checks CanTransfer, records the moving sample through
 * SimulateSlotTransferStarted, then a delayed task moves it through SimulateSlotTransferCompleted
 * and raises the slot's TransferFinished. The loader listens to every slot's transfer events and
 * turns them into its own State, TransferStarted, TransferCompleted and StateChanged events. A
 * cassette slot sends its sample to the stage, and the stage sends it back to the slot named by
 * SampleOriginCassetteSlotId.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Rendario.Applications.Common.Logging;
    using Rendario.Applications.Common.Omp.Interface.SampleLoading;

    using JalsaFen.Core.Utilities.Tasks;

    internal sealed class OfflineSampleLoader : ISampleLoader
    {
        /// <summary>
        /// One static logger shared by every instance; the transfer handlers below log a "&gt;&gt;"
        /// line when a transfer starts and a "&lt;&lt;" line when it ends.
        /// </summary>
        private static readonly ILogMessage _log = new LogMessage("JalsaFenCommon.OMP", typeof(OfflineSampleLoader));
        /// <summary>
        /// Message thrown by the explicit ISampleLoader properties when the loader was built with
        /// isAvailable false.
        /// </summary>
        private const string NotAvailable = "Sample loader is not available";

        /// <summary>
        /// Used in simulation of the slot transfer
        ///     while unloading a sample from stage to origin cassette
        /// </summary>
        private OfflineCassetteSlot? _cassetteSlotBeingUnloaded;

        /// <summary>
        /// Used in simulation of the slot transfer
        ///     while moving a sample between cassette and stage
        /// </summary>
        private SampleObject? _sampleObjectBeingLoaded;

        /// <summary>
        /// A null loadUnloadDelay gives 1.5 seconds per transfer. The isAvailable flag only affects
        /// the explicit interface properties, so the simulated slots are built and wired even when
        /// the loader reports itself unavailable.
        /// </summary>
        public OfflineSampleLoader(bool isAvailable, bool isFullyAutomated, TimeSpan? loadUnloadDelay = null)
        {
            IsAvailable = isAvailable;
            IsFullyAutomatedLoader = isFullyAutomated;
            if (!isFullyAutomated)
            {
                _log.Developer2.Warning("__ctor", "Current implementation of offline SampleLoader is only tested for FullyAutomated mode.");
            }

            SimulatedLoadUnloadDelay = loadUnloadDelay ?? TimeSpan.FromSeconds(1.5);
            Cassettes = new OfflineCassette[1]
            {
                new OfflineCassette()
                {
                    Id = "SimulatedCassette",
                    Name = "Simulated Cassette",
                    Slots = Enumerable.Range(1, IsFullyAutomatedLoader ? 12 : 3).Select(i => new OfflineCassetteSlot(this, "SimulatedCassette", i)).ToArray()
                }
            };

            StageSlot = new OfflineStageSlot(this);

            // Fully automated mode gives the indices 0, 2, 4, 6, 8 and 10, so six samples are
            // created; otherwise only index 0 is used and every cassette slot starts empty.
            var slotsToOccupy = IsFullyAutomatedLoader ? Enumerable.Range(0, 12).Where(i => i % 2 == 0) : Enumerable.Range(0, 1);
            foreach (var occupiedCassetteSlotId in slotsToOccupy)
            {
                var sampleObject = new SampleObject(occupiedCassetteSlotId);
                // Index 0 goes to the stage with origin "Slot1", which lets the stage pass its
                // CanTransferInternal check. Cassette slot "Slot1" stays empty, so it can take the
                // sample back.
                if (occupiedCassetteSlotId == 0)
                {
                    //put a sample on the Stage
                    StageSlot.OccupySlot(sampleObject, Cassettes[0].Slots[occupiedCassetteSlotId].Id);
                }
                else
                {
                    Cassettes[0].Slots[occupiedCassetteSlotId].OccupySlot(sampleObject);
                }
            }

            _cassetteSlotBeingUnloaded = null;
            _sampleObjectBeingLoaded = null;
            // A sentinel instead of null, so readers of CassetteSlotBeingLoaded always get an
            // object whose CanTransfer fails and whose StartTransfer throws.
            CassetteSlotBeingLoaded = UnAvailableCassetteSlot.Instance;
            State = SampleLoaderState.Idle;

            // Handlers are attached only after the initial occupation. The OccupySlot calls above
            // raise slot StateChanged events, which the loader does not listen to. Dispose
            // detaches the same handlers.
            SubscribeToEvents();
        }

        public event Action<SampleLoaderEventArgs<ISampleLoader, SampleLoaderState>>? StateChanged;
        public event Action<ISlot>? TransferStarted;
        public event Action<SampleLoaderEventArgs<ISlot, Result>>? TransferCompleted;

        public bool IsAvailable { get; }
        public bool IsFullyAutomatedLoader { get; }
        public bool SupportsInitialization => false;
        public SampleLoaderState State { get; private set; }
        /// <summary>
        /// Always empty; nothing in this class adds a reason.
        /// </summary>
        public string[] NotReadyReasons { get; } = Array.Empty<string>();

        private OfflineCassette[] Cassettes { get; }
        private OfflineStageSlot StageSlot { get; }
        /// <summary>
        /// Set to the transferring cassette slot while a cassette-to-stage transfer runs, and to
        /// the sentinel the rest of the time. Unlike the explicit members below, it has no
        /// availability check.
        /// </summary>
        public ICassetteSlot CassetteSlotBeingLoaded { get; private set; }
        private TimeSpan SimulatedLoadUnloadDelay { get; }

        /// <summary>
        /// The explicit ISampleLoader members throw InvalidOperationException when IsAvailable is
        /// false. The class's own public properties of the same name return their values
        /// regardless.
        /// </summary>
        bool ISampleLoader.IsFullyAutomatedLoader
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new InvalidOperationException(NotAvailable);
                }

                return IsFullyAutomatedLoader;
            }
        }
        SampleLoaderState ISampleLoader.State
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new InvalidOperationException(NotAvailable);
                }

                return State;
            }
        }
        ICassette[] ISampleLoader.Cassettes
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new InvalidOperationException(NotAvailable);
                }

                return Cassettes;
            }
        }
        IStageSlot ISampleLoader.StageSlot
        {
            get
            {
                if (!IsAvailable)
                {
                    throw new InvalidOperationException(NotAvailable);
                }

                return StageSlot;
            }
        }

        /// <summary>
        /// Only detaches the slot handlers; a TransferTask already running still completes and
        /// still moves its sample.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Called from StartTransfer only after CanTransfer succeeded, so the slot is Occupied and
        /// its Sample.SampleObject is set. A cassette slot needs no lookup because the stage is its
        /// only destination. Any slot type other than cassette or stage throws.
        /// </summary>
        private void SimulateSlotTransferStarted(OfflineSlotBase slot)
        {
            if (!(slot is OfflineCassetteSlot))
            {
                if (slot is OfflineStageSlot stageSlot)
                {
                    // Single throws if no slot, or more than one slot, has the stored origin id.
                    // For example, a sample that came from "Slot3" resolves to Slots[2].
                    _cassetteSlotBeingUnloaded = Cassettes[0].Slots.Single(x => x.Id == stageSlot.SampleOriginCassetteSlotId);
                }
                else
                {
                    throw new ArgumentOutOfRangeException(nameof(slot));
                }
            }

            _sampleObjectBeingLoaded = slot.Sample.SampleObject;
        }

        /// <summary>
        /// Runs on a thread-pool thread after the delay, because the awaiting task uses
        /// ConfigureAwait(false). The source slot is emptied before the destination is filled, so
        /// observers never see the same sample in two slots.
        /// </summary>
        private void SimulateSlotTransferCompleted(OfflineSlotBase slot)
        {
            if (slot is OfflineCassetteSlot cassetteSlot)
            {
                cassetteSlot.OccupySlot(null);
                // The stage records this cassette slot's id as the origin, which is what a later
                // stage transfer uses to find where to return the sample.
                StageSlot.OccupySlot(_sampleObjectBeingLoaded, sampleOriginCassetteSlotId: slot.Id);
            }
            else
            if (slot is OfflineStageSlot stageSlot)
            {
                // Clearing the origin to empty makes the stage's CanTransferInternal fail until a
                // sample is loaded onto it again.
                stageSlot.OccupySlot(null, sampleOriginCassetteSlotId: string.Empty);
                _cassetteSlotBeingUnloaded.OccupySlot(_sampleObjectBeingLoaded);
                _cassetteSlotBeingUnloaded = null;
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(slot));
            }

            _sampleObjectBeingLoaded = null;
        }

        private void SubscribeToEvents()
        {
            foreach (var cassette in Cassettes)
            {
                foreach (var slot in cassette.Slots)
                {
                    slot.TransferStarted += OnCassetteSlotTransferStarted;
                    slot.TransferFinished += OnCassetteSlotTransferFinished;
                }
            }

            StageSlot.TransferStarted += OnStageSlotTransferStarted;
            StageSlot.TransferFinished += OnStageSlotTransferFinished;
        }
        private void UnsubscribeFromEvents()
        {
            foreach (var cassette in Cassettes)
            {
                foreach (var slot in cassette.Slots)
                {
                    slot.TransferStarted -= OnCassetteSlotTransferStarted;
                    slot.TransferFinished -= OnCassetteSlotTransferFinished;
                }
            }

            StageSlot.TransferStarted -= OnStageSlotTransferStarted;
            StageSlot.TransferFinished -= OnStageSlotTransferFinished;
        }

        /// <summary>
        /// The loader reports Booting for a cassette-to-stage transfer. It raises its own
        /// TransferStarted before StateChanged, and the slot has already set IsTransferring by
        /// then.
        /// </summary>
        private void OnCassetteSlotTransferStarted(ISlot slot)
        {
            _log.Developer1.Information($">> Transfer Cassette Slot {slot.Id} to Stage Slot");
            CassetteSlotBeingLoaded = (ICassetteSlot)slot;
            State = SampleLoaderState.Booting;
            RaiseTransferStarted(slot);
            RaiseStateChanged(SampleLoaderState.Booting);
        }

        /// <summary>
        /// TransferCompleted is raised before State returns to Idle, so handlers of
        /// TransferCompleted still read Booting from State.
        /// </summary>
        private void OnCassetteSlotTransferFinished(SampleLoaderEventArgs<ISlot, Result> args)
        {
            _log.Developer1.Information($"<< Transfer Cassette Slot {args.Publisher.Id} to Stage Slot");
            CassetteSlotBeingLoaded = UnAvailableCassetteSlot.Instance;
            RaiseTransferCompleted(args.Publisher, args.State);
            State = SampleLoaderState.Idle;
            RaiseStateChanged(SampleLoaderState.Idle);
        }

        /// <summary>
        /// A stage-to-cassette transfer is reported as DockingOrUndocking, and
        /// CassetteSlotBeingLoaded keeps the sentinel.
        /// </summary>
        private void OnStageSlotTransferStarted(ISlot slot)
        {
            _log.Developer1.Information($">> Transfer Stage Slot {slot.Id} to Cassette Slot {StageSlot.SampleOriginCassetteSlotId}");
            State = SampleLoaderState.DockingOrUndocking;
            RaiseTransferStarted(slot);
            RaiseStateChanged(SampleLoaderState.DockingOrUndocking);
        }

        /// <summary>
        /// The log line reads SampleOriginCassetteSlotId after SimulateSlotTransferCompleted has
        /// cleared it, so the origin appears empty in the "&lt;&lt;" message.
        /// </summary>
        private void OnStageSlotTransferFinished(SampleLoaderEventArgs<ISlot, Result> args)
        {
            _log.Developer1.Information($"<< Transfer Stage Slot {args.Publisher.Id} to Cassette Slot {StageSlot.SampleOriginCassetteSlotId}");
            RaiseTransferCompleted(args.Publisher, args.State);
            State = SampleLoaderState.Idle;
            RaiseStateChanged(SampleLoaderState.Idle);
        }

        private void RaiseStateChanged(SampleLoaderState state) =>
            StateChanged?.Invoke(new SampleLoaderEventArgs<ISampleLoader, SampleLoaderState>(this, state));
        private void RaiseTransferStarted(ISlot obj) => TransferStarted?.Invoke(obj);

        private void RaiseTransferCompleted(ISlot slot, Result result) => TransferCompleted?.Invoke(new SampleLoaderEventArgs<ISlot, Result>(slot, result));

        /// <summary>
        /// The sample itself, passed by reference from slot to slot, so a Description set through
        /// one slot moves along with the sample. Each instance gets a new GUID-based Id; originSlot
        /// only feeds the description, such as "sampleDescription4".
        /// </summary>
        private sealed class SampleObject
        {
            public SampleObject(int originSlot)
            {
                Description = string.Format("sampleDescription{0}", originSlot);
            }
            public string Id { get; } = "Sample_" + Guid.NewGuid().ToString();
            public string Description { get; set; }
        }

        /// <summary>
        /// Each slot owns one OfflineSample for its whole lifetime with a fixed SlotId. Only the
        /// SampleObject inside it is swapped, so "the sample" of a slot is really whatever it
        /// currently holds.
        /// </summary>
        private sealed class OfflineSample : ISample
        {
            public OfflineSample(string slotId)
            {
                SlotId = slotId;
            }

            public OfflineSampleLoader.SampleObject? SampleObject { get; private set; }

            /// <summary>
            /// DescriptionChanged is raised on every swap. When the slot is emptied, Description is
            /// then the empty string.
            /// </summary>
            public void SetSampleObject(OfflineSampleLoader.SampleObject? sampleObject)
            {
                SampleObject = sampleObject;
                RaiseDescriptionChanged(Description);
            }

            public event Action<SampleLoaderEventArgs<ISample, string>>? DescriptionChanged;

            public string Id => IsInCassetteOrOnStage ? SampleObject.Id : string.Empty;
            public string Description
            {
                get => IsInCassetteOrOnStage ? SampleObject.Description : string.Empty;
                set
                {
                    // Setting a description on an empty slot throws, unlike UnAvailableSample,
                    // which silently ignores the value.
                    if (!IsInCassetteOrOnStage)
                    {
                        throw new InvalidOperationException("This sample is not in a Cassette or on the Stage");
                    }

                    SampleObject.Description = value;
                    RaiseDescriptionChanged(value);
                }
            }
            public string SlotId { get; }
            public bool IsInCassetteOrOnStage => !(SampleObject is null);

            private void RaiseDescriptionChanged(string description) => DescriptionChanged?.Invoke(new SampleLoaderEventArgs<ISample, string>(this, description));
        }

        /// <summary>
        /// Singleton returned as the Sample of the unavailable cassette slot; all values are empty
        /// and subscriptions are discarded.
        /// </summary>
        private sealed class UnAvailableSample : ISample
        {
            private UnAvailableSample() { }
            public static ISample Instance { get; } = new OfflineSampleLoader.UnAvailableSample();

            public event Action<SampleLoaderEventArgs<ISample, string>>? DescriptionChanged
            {
                add { }
                remove { }
            }

            public string Id => string.Empty;
            public string Description
            {
                get => string.Empty;
                set { }
            }
            public string SlotId => string.Empty;
            public bool IsInCassetteOrOnStage => false;
        }

        private abstract class OfflineSlotBase : ISlot
        {
            private readonly OfflineSampleLoader _sampleLoader;
            private SampleLoaderSlotState _state;
            /// <summary>
            /// Starts as an already completed Ok task, so awaiting it before any transfer returns
            /// at once.
            /// </summary>
            public Task<Result> TransferTask { get; private set; } = Task.FromResult(Result.Ok());
            protected abstract Result CanTransferInternal();

            protected OfflineSlotBase(OfflineSampleLoader sampleLoader, string slotId, string slotName)
            {
                _sampleLoader = sampleLoader;
                Id = slotId;
                Name = slotName;
                _state = SampleLoaderSlotState.Available;
                Sample = new OfflineSample(Id);
            }

            public event Action<SampleLoaderEventArgs<ISlot, SampleLoaderSlotState>>? StateChanged;
            public event Action<SampleLoaderEventArgs<ISlot, Result>>? CanTransferChanged;

            public event Action<ISlot>? TransferStarted;
            public event Action<SampleLoaderEventArgs<ISlot, Result>>? TransferFinished;

            public string Id { get; }
            public string Name { get; }
            public bool Available => true;
            public OfflineSample Sample { get; }
            ISample ISlot.Sample => Sample;
            /// <summary>
            /// Every change raises StateChanged first and then CanTransferChanged, because
            /// occupancy feeds into CanTransfer.
            /// </summary>
            public SampleLoaderSlotState State
            {
                get => _state;
                protected set
                {
                    _state = value;
                    StateChanged?.Invoke(new SampleLoaderEventArgs<ISlot, SampleLoaderSlotState>(this, value));
                    RaiseCanTransferChanged();
                }
            }
            /// <summary>
            /// Checks run in order: a running transfer, then occupancy, then the subclass rule. An
            /// empty stage therefore reports "No sample" even when its origin is also unknown.
            /// </summary>
            public Result CanTransfer => IsTransferring ?
                Result.Failed("Slot transfer in progress") :
                State != SampleLoaderSlotState.Occupied ?
                Result.Failed("No sample") :

                CanTransferInternal();

            public bool IsTransferring { get; private set; }
            /// <summary>
            /// The timeout is ignored. IsTransferring is set before CanTransferChanged is raised,
            /// so listeners read "Slot transfer in progress". The method returns Ok at once, and
            /// callers await TransferTask for the outcome.
            /// </summary>
            public Result StartTransfer(TimeSpan? timeout = default)
            {
                Result canTransfer = CanTransfer;
                if (!canTransfer.Succeeded)
                {
                    return canTransfer;
                }

                IsTransferring = true;
                _sampleLoader.SimulateSlotTransferStarted(this);

                RaiseCanTransferChanged();
                RaiseTransferStarted();
                TransferTask = CreateStartTransferTask();
                return Result.Ok();
            }

            /// <summary>
            /// IsTransferring is cleared before the OccupySlot calls inside
            /// SimulateSlotTransferCompleted. As a result, the CanTransferChanged events they raise
            /// already reflect the finished state. The result is always Ok.
            /// </summary>
            private async Task<Result> CreateStartTransferTask()
            {
                await Task.Delay(_sampleLoader.SimulatedLoadUnloadDelay).ConfigureAwait(false);

                Result result = Result.Ok();
                IsTransferring = false;
                _sampleLoader.SimulateSlotTransferCompleted(this);
                RaiseTransferFinished(result);
                return result;
            }

            private void RaiseCanTransferChanged() => CanTransferChanged?.Invoke(new SampleLoaderEventArgs<ISlot, Result>(this, CanTransfer));
            private void RaiseTransferStarted() => TransferStarted?.Invoke(this);

            private void RaiseTransferFinished(Result result) => TransferFinished?.Invoke(new SampleLoaderEventArgs<ISlot, Result>(this, result));
        }

        private sealed class OfflineCassetteSlot : OfflineSlotBase, ICassetteSlot
        {
            private readonly OfflineSampleLoader _sampleLoader;

            public OfflineCassetteSlot(OfflineSampleLoader sampleLoader, string cassetteId, int slotNumber)
                : base(sampleLoader, $"Slot{slotNumber}", $"Slot {slotNumber}")
            {
                _sampleLoader = sampleLoader;
                CassetteId = cassetteId;
            }

            public string CassetteId { get; }
            /// <summary>
            /// A cassette slot may only send its sample when the stage is empty, since the stage
            /// holds one sample at a time.
            /// </summary>
            protected override Result CanTransferInternal() => _sampleLoader.StageSlot.State == SampleLoaderSlotState.Occupied ?
                Result.Failed("Stage already holds a sample.") : Result.Ok();

            /// <summary>
            /// State is set before the sample is swapped, so StateChanged handlers still see the
            /// previous SampleObject.
            /// </summary>
            public void OccupySlot(SampleObject? sampleObject)
            {
                State = sampleObject is null ? SampleLoaderSlotState.Available : SampleLoaderSlotState.Occupied;
                Sample.SetSampleObject(sampleObject);
            }
        }

        private class OfflineStageSlot : OfflineSlotBase, IStageSlot
        {
            /// <summary>
            /// Empty means the stage has no known origin and cannot send its sample anywhere.
            /// </summary>
            public string SampleOriginCassetteSlotId { get; private set; } = string.Empty;
            public OfflineStageSlot(OfflineSampleLoader sampleLoader) : base(sampleLoader, "StageSlot", "Stage Slot")
            {
            }

            public void OccupySlot(SampleObject? sampleObject, string sampleOriginCassetteSlotId)
            {
                State = sampleObject is null ? SampleLoaderSlotState.Available : SampleLoaderSlotState.Occupied;
                SampleOriginCassetteSlotId = sampleOriginCassetteSlotId;
                Sample.SetSampleObject(sampleObject);
            }

            protected override Result CanTransferInternal() => string.IsNullOrEmpty(SampleOriginCassetteSlotId) ?
                Result.Failed("Origin slot of the sample is not known.") : Result.Ok();
        }

        /// <summary>
        /// Null-object slot: its events drop subscribers, CanTransfer always fails, and
        /// StartTransfer throws NotSupportedException rather than returning a failed Result.
        /// </summary>
        private sealed class UnAvailableCassetteSlot : ICassetteSlot
        {
            private const string NotAvailable = "Cassette Slot is not available";

            private UnAvailableCassetteSlot()
            {
            }

            public static ICassetteSlot Instance { get; } = new UnAvailableCassetteSlot();
            public event Action<SampleLoaderEventArgs<ISlot, SampleLoaderSlotState>>? StateChanged
            {
                add { }
                remove { }
            }
            public event Action<SampleLoaderEventArgs<ISlot, Result>>? CanTransferChanged
            {
                add { }
                remove { }
            }
            public event Action<ISlot>? TransferStarted
            {
                add { }
                remove { }
            }
            public event Action<SampleLoaderEventArgs<ISlot, Result>>? TransferFinished
            {
                add { }
                remove { }
            }
            public bool Available => false;
            public string Id => string.Empty;
            public string Name => string.Empty;
            public SampleLoaderSlotState State => SampleLoaderSlotState.Unavailable;
            public string CassetteId => string.Empty;
            public ISample Sample => OfflineSampleLoader.UnAvailableSample.Instance;
            public Result CanTransfer => Result.Failed(NotAvailable);
            public bool IsTransferring => false;
            public Task<Result> TransferTask => Task.FromResult(Result.Ok());
            public Result StartTransfer(TimeSpan? timeout = default) => throw new NotSupportedException(NotAvailable);
        }

        /// <summary>
        /// A cassette that reports itself always docked and does not support docking or inventory.
        /// DockingStateChanged starts with a no-op handler and is never raised here.
        /// </summary>
        private class OfflineCassette : ICassette
        {
            public string Id { get; set; }
            public string Name { get; set; }

            public bool SupportsDocking => false;

            public DockingState DockingState => DockingState.Docked;

            public event Action<SampleLoaderEventArgs<ICassette, DockingState>> DockingStateChanged = (x) => { };

            public bool SupportsInventory => false;
            public OfflineCassetteSlot[] Slots { get; set; }
            /// <summary>
            /// Returns the same typed array as Slots, viewed as ICassetteSlot through array
            /// covariance.
            /// </summary>
            ICassetteSlot[] ICassette.Slots
            {
                get
                {
                    return Slots;
                }
            }
        }
    }
}
