/*
 * Holds the generated sample that the simulated images show. SetCurrentSample converts the
 * incoming DTO, stores the result, then raises CurrentSampleChanged with the stored value.
 */
using System;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions;
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common.AcquisitionSimulation;

namespace Applications.SciencesAppsShared.GridAtlas.Service.SampleTestImage
{
    /// <summary>
    /// Keeps the generated sample that the service's simulated images show, and tells when it changes.
    /// </summary>
    public class SampleTestImageServiceLocal : ISampleTestImageService
    {
        public event EventHandler<GeneratedSample> CurrentSampleChanged;

        public GeneratedSample CurrentSample { get; private set; }

        public void SetCurrentSample(GeneratedSampleDto sampleDto)
        {
            // The sample is stored before the event fires, so a handler that reads CurrentSample
            // sees the new sample. The event fires on every call, even when the sample is
            // unchanged.
            CurrentSample = sampleDto.ToGeneratedSample();
            CurrentSampleChanged?.Invoke(this, CurrentSample);
        }
    }
}
