/*
 * Pins the rotation of one simulated slot: while subscribed, each OnCurrentSampleSetting for that
 * slot has its rotation replaced by a fixed value, and disposing ends the override.
 */
using System;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Simulation
{
    public sealed class SimulatedSampleRotation : IDisposable
    {
        private readonly SampleGenerationConnector _sampleGenerationConnector;
        private readonly int _sampleSlotId;
        private readonly double _rotation;

        /// <summary>
        /// Only reloads raised after construction are affected, not the one the connector raised in
        /// its own constructor.
        /// </summary>
        public SimulatedSampleRotation(SampleGenerationConnector sampleGenerationConnector, int sampleSlotId, double rotation)
        {
            _sampleGenerationConnector = sampleGenerationConnector ?? throw new ArgumentNullException(nameof(sampleGenerationConnector));
            _sampleSlotId = sampleSlotId;
            _rotation = rotation;

            if (_sampleGenerationConnector != null)
            {
                _sampleGenerationConnector.OnCurrentSampleSetting += OnCurrentSampleSetting;
            }
        }

        public void Dispose()
        {
            if (_sampleGenerationConnector != null)
            {
                _sampleGenerationConnector.OnCurrentSampleSetting -= OnCurrentSampleSetting;
            }
        }

        private void OnCurrentSampleSetting(object sender, SampleReloadingEventArgs e)
        {
            if (e.SlotId != _sampleSlotId)
            {
                return;
            }

            // Replaces the random rotation rather than adding to it; the connector still keeps its
            // own accumulated angle for later reloads.
            e.SampleRotation = _rotation;
        }
    }
}
