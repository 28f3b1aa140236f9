using System;
using System.Collections.Generic;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Persistence.Screening;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Rendario.Applications.Common.Omp.Interface.SampleLoading;
using JalsaFen.Core.Utilities.Tasks;

namespace Applications.SciencesAppsShared.GridAtlas.Service.AutoloaderCassette
{
    /// <summary>
    /// The cassette of the instrument's sample loader: its slots are numbered from 1 in the order
    /// of the first cassette. A change of a slot is passed on as an event, and so is the cartridge
    /// on the stage once a transfer has completed (the stage knows the slot a cartridge came from
    /// only then).
    /// </summary>
    public sealed class AutoloaderCassetteServiceLocal : IAutoloaderCassetteService, IDisposable
    {
        private readonly ISampleLoader _sampleLoader;
        private readonly ICassetteSlot[] _slots;

        public event EventHandler<IReadOnlyDictionary<int, AutoloaderSlotState>> AutoloaderCassetteSlotsUpdated;
        public event EventHandler SemiAutoloaderCassetteStateUpdated;
        public event EventHandler<int> SlotCartridgeOnStageUpdated;

        public AutoloaderCassetteServiceLocal(ISampleLoader sampleLoader)
        {
            _sampleLoader = sampleLoader ?? throw new ArgumentNullException(nameof(sampleLoader));
            _slots = _sampleLoader.IsAvailable ? _sampleLoader.Cassettes.First().Slots : new ICassetteSlot[0];
            foreach (var slot in _slots)
            {
                slot.StateChanged += OnCassetteSlotStateChanged;
            }
            _sampleLoader.TransferCompleted += OnTransferCompleted;
        }

        public bool GetIsAvailable() => _sampleLoader.IsAvailable;

        public bool GetIsFullyAutomatedLoader() => _sampleLoader.IsAvailable && _sampleLoader.IsFullyAutomatedLoader;

        public IReadOnlyDictionary<int, AutoloaderSlotState> GetAutoloaderCassetteSlots()
        {
            return _slots.Select((slot, index) => (Number: index + 1, State: ToSlotState(slot.State)))
                .ToDictionary(x => x.Number, x => x.State);
        }

        /// <summary>
        /// No atlas is acquired here, so every slot's acquisition is idle and holds no atlas image.
        /// </summary>
        public IList<AutoloaderSlotDetailsDto> GetAutoloaderCassetteSlotsDetails()
        {
            return _slots.Select((slot, index) => new AutoloaderSlotDetailsDto
            {
                SlotNumber = index + 1,
                SlotDescription = slot.Sample?.Description ?? string.Empty,
                AutoloaderSlotState = ToSlotState(slot.State),
                AtlasAcquisitionStatus = AtlasAcquisitionStatus.Idle.ToString(),
                ContainsValidAtlasImage = false
            }).ToList();
        }

        /// <summary>
        /// The number of the slot that the cartridge on the stage came from, -1 when the stage holds none.
        /// </summary>
        public int GetSlotCartridgeOnStage()
        {
            if (!_sampleLoader.IsAvailable || _sampleLoader.StageSlot.State != SampleLoaderSlotState.Occupied)
            {
                return -1;
            }
            var origin = _sampleLoader.StageSlot.SampleOriginCassetteSlotId;
            var index = Array.FindIndex(_slots, slot => slot.Id == origin);
            return index < 0 ? -1 : index + 1;
        }

        private static AutoloaderSlotState ToSlotState(SampleLoaderSlotState state)
        {
            switch (state)
            {
                case SampleLoaderSlotState.Occupied:
                    return AutoloaderSlotState.Occupied;
                case SampleLoaderSlotState.Available:
                    return AutoloaderSlotState.Empty;
                default:
                    return AutoloaderSlotState.Unavailable;
            }
        }

        private void OnCassetteSlotStateChanged(SampleLoaderEventArgs<ISlot, SampleLoaderSlotState> args)
        {
            if (_sampleLoader.IsFullyAutomatedLoader)
            {
                AutoloaderCassetteSlotsUpdated?.Invoke(this, GetAutoloaderCassetteSlots());
            }
            else
            {
                SemiAutoloaderCassetteStateUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnTransferCompleted(SampleLoaderEventArgs<ISlot, Result> args)
        {
            SlotCartridgeOnStageUpdated?.Invoke(this, GetSlotCartridgeOnStage());
        }

        public void Dispose()
        {
            foreach (var slot in _slots)
            {
                slot.StateChanged -= OnCassetteSlotStateChanged;
            }
            _sampleLoader.TransferCompleted -= OnTransferCompleted;
        }
    }
}
