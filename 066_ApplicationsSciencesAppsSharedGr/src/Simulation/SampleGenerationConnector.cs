/*
 * Simulates how a sample sits on the stage: whenever the cassette service reports a new on-stage
 * slot, a random shift and a drifting rotation are produced for that slot and pushed to the sample
 * image service as a GeneratedSampleDto. The handler first raises OnCurrentSampleSetting with
 * mutable args so listeners can overwrite values, then copies those args into the DTO. Per-slot
 * displacements are kept in a dictionary for the connector's lifetime. Dispose detaches from the
 * cassette event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;
using Applications.SciencesAppsShared.Types.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using Rendario.Common.StageLocationBundle.Annotations;
using Applications.SciencesAppsShared.Types.Enums;
using Vector = System.Windows.Vector;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Simulation
{
    /// <summary>
    /// Provides connectivity between the CassetteService and sample generation service.
    /// </summary>
    public sealed class SampleGenerationConnector : IDisposable
    {
        [NotNull]
        private readonly IAutoloaderCassetteService _cassetteService;

        [NotNull]
        private readonly ISampleTestImageService _generatedSampleSelectionService;

        private int _currentSample;
        private readonly GeneratedSampleType _sampleType;

        public event EventHandler<SampleReloadingEventArgs> OnCurrentSampleSetting;

        /// <summary>
        /// Holds the last displacement for each slot id. Slot -1 is seeded here and never
        /// rewritten, so it always yields _sampleShift on both axes with zero rotation; any other
        /// slot gets an entry on its first reload.
        /// </summary>
        private readonly IDictionary<int, (Vector Shift, float Rotation)> _samplesDisplacements = new Dictionary<int, (Vector, float)>
                                                                                                  {
                                                                                                      { -1, (new Vector(_sampleShift, _sampleShift), 0) }
                                                                                                  };
        private static readonly Random _reloadRandom = new();
        /// <summary>
        /// Static, so it is already initialized when the dictionary initializer above reads it.
        /// </summary>
        private static readonly float _sampleShift = (float)DoubleExtensions.FromMicro(52d);

        public SampleGenerationConnector(
            [NotNull] IAutoloaderCassetteService cassetteService,
            [NotNull] ISampleTestImageService generatedSampleSelectionService,
            [NotNull] IConfigHelper configHelper)
        {
            if (configHelper == null)
            {
                throw new ArgumentNullException(nameof(configHelper));
            }

            _cassetteService = cassetteService ?? throw new ArgumentNullException(nameof(cassetteService));
            _generatedSampleSelectionService = generatedSampleSelectionService ?? throw new ArgumentNullException(nameof(generatedSampleSelectionService));

            string sampleType = configHelper.GetSimulatedSampleType();

            // Only the exact string "Quantifoil" selects Quantifoil; any other value, including
            // null, falls back to Grid.
            _sampleType = sampleType switch
                          {
                              "Quantifoil" => GeneratedSampleType.Quantifoil,
                              _ => GeneratedSampleType.Grid
                          };

            SubscribeToEvents();

            int onStageSlotId = _cassetteService.GetSlotCartridgeOnStage();

            // Runs the handler once for the slot already on stage so the image service has a
            // current sample right away; nothing can have subscribed to OnCurrentSampleSetting
            // yet, so this first sample is never overridden.
            SampleLoaderStatusServiceOnSlotCartridgeOnStageUpdated(this, onStageSlotId);
        }

        private void SubscribeToEvents()
        {
            _cassetteService.SlotCartridgeOnStageUpdated += SampleLoaderStatusServiceOnSlotCartridgeOnStageUpdated;
        }

        private void UnsubscribeFromEvents()
        {
            _cassetteService.SlotCartridgeOnStageUpdated -= SampleLoaderStatusServiceOnSlotCartridgeOnStageUpdated;
        }

        private void SampleLoaderStatusServiceOnSlotCartridgeOnStageUpdated(object sender, int e)
        {
            var args = GetReloadingEventArgs(e);

            // Raised before the DTO is built so that handlers changing args, such as
            // SimulatedSampleRotation, affect what is sent; their changes are not written back to
            // the stored displacements.
            OnCurrentSampleSetting?.Invoke(this, args);

            var generatedSample = new GeneratedSampleDto
                                  {
                                      SlotId = args.SlotId,
                                      SampleType = args.SampleType,
                                      SampleRotation = args.SampleRotation,
                                      SampleShiftX = args.SampleShiftX,
                                      SampleShiftY = args.SampleShiftY,
                                  };

            _generatedSampleSelectionService.SetCurrentSample(generatedSample);
        }

        private SampleReloadingEventArgs GetReloadingEventArgs(int slotId)
        {
            _currentSample = slotId;

            if (_currentSample != -1)
            {
                // Create random location in -10/10 interval
                var maxDisplacement = DoubleExtensions.FromMicro(10d);
                var shift = RandomVector(_reloadRandom, 0d, maxDisplacement);
                var angleRadians = RandomDouble(_reloadRandom, -2d.ToRadians(), 2d.ToRadians());

                // The shift is redrawn on every reload, but rotation accumulates: a stored 0.01
                // rad plus a new draw of -0.02 rad stores -0.01 rad, so a slot's angle drifts from
                // reload to reload.
                if (_samplesDisplacements.TryGetValue(_currentSample, out (Vector, float) angle))
                {
                    angleRadians += angle.Item2;
                }

                _samplesDisplacements[_currentSample] = (shift, (float)angleRadians);
            }

            // Cannot miss: the key is either the seeded slot -1 or the entry just written.
            var sampleLocation = _samplesDisplacements[_currentSample];

            return new SampleReloadingEventArgs
                   {
                       SlotId = slotId,
                       SampleType = _sampleType,
                       SampleRotation = sampleLocation.Rotation,
                       SampleShiftX = sampleLocation.Shift.X,
                       SampleShiftY = sampleLocation.Shift.Y
                   };
        }

        private static double RandomDouble(Random random, double minValue, double maxValue)
        {
            // NextDouble returns a value in [0, 1), so the result lies in [minValue, maxValue);
            // for example, 0.75 with bounds -2 and 2 gives 1.
            return (random.NextDouble() * (maxValue - minValue)) + minValue;
        }

        private static Vector RandomVector(Random random, double minLength, double maxLength)
        {
            double a = RandomDouble(random, 0d, 360d.ToRadians());
            double l = RandomDouble(random, minLength, maxLength);
            // Direction is uniform over a full turn and length is uniform between the bounds, so
            // with minLength 0 the shift can point anywhere and reach up to maxLength from the
            // origin.
            return new Vector(l, 0).Rotate(a);
        }

        public void Dispose()
        {
            // Only detaches from the cassette service; handlers attached to OnCurrentSampleSetting
            // stay registered.
            UnsubscribeFromEvents();
        }
    }

    /// <summary>
    /// Settable properties let OnCurrentSampleSetting handlers rewrite values before they are
    /// copied into the DTO.
    /// </summary>
    public class SampleReloadingEventArgs : EventArgs
    {
        public int SlotId { get; set; }
        public GeneratedSampleType SampleType { get; set; }
        public double SampleRotation { get; set; }
        public double SampleShiftX { get; set; }
        public double SampleShiftY { get; set; }
    }
}
