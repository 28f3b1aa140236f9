using System;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Services;

/// <summary>
/// Runs instrument tasks on the instrument that the instrument provider hands out.
/// </summary>
public class TaskExecutionService : ITaskExecutionService
{
    private static readonly ILogMessage Log = new LogMessage("SciencesAppsShared", typeof(TaskExecutionService));

    private IOmpInstrumentProvider InstrumentProvider { get; }

    public TaskExecutionService(IOmpInstrumentProvider instrumentProvider)
    {
        InstrumentProvider = instrumentProvider.ThrowWhenNull(nameof(instrumentProvider));
    }

    /// <summary>
    /// Puts the column in the optics' mode, then sets their spot, intensity, beam diameter and
    /// magnification where they hold one; a failed try is tried again until the attempts are
    /// used up, and the last failure is thrown.
    /// </summary>
    public void SetOptics(Optics optics, double attempts)
    {
        for (int attempt = 1; ; attempt++)
        {
            try
            {
                Apply(InstrumentProvider.CreateInstrument().Column, optics);
                return;
            }
            catch (Exception e) when (attempt < attempts)
            {
                Log.Developer2.Warning("SetOptics", "Attempt {0} of {1} failed: {2}", attempt, attempts, e.Message);
            }
        }
    }

    /// <summary>
    /// Sets the optics as <see cref="SetOptics"/> does, but the TEM magnification.
    /// </summary>
    public void SetStemOptics(Optics optics, bool retry)
    {
        var stemOptics = new Optics(optics) { TemMagnification = null };
        SetOptics(stemOptics, retry ? 2 : 1);
    }

    /// <summary>
    /// Moves the instrument's stage (the safe path when the options ask for it), then waits the
    /// settling time in seconds.
    /// </summary>
    public void MoveStage(StagePosition position, StageAxisMask mask, double settlingTime, StageMovementOptions options)
    {
        var stage = InstrumentProvider.CreateInstrument().Column.Stage;
        if (options.HasFlag(StageMovementOptions.Safe))
        {
            stage.SafeMove(position, false, mask);
        }
        else
        {
            stage.Move(position, false, mask);
        }
        if (settlingTime > 0)
        {
            Thread.Sleep(TimeSpan.FromSeconds(settlingTime));
        }
    }

    /// <summary>
    /// Acquires with the camera that the acquisition names, its parameters taken from the
    /// acquisition (binning, readout area, exposure); the optics are set first when setOptics is
    /// given, and the column valves opened through the automation service when one is handed in.
    /// The image carries the stage position it was taken at. The acquisition-task factory, options
    /// and storage arguments change nothing here: the camera is read at once.
    /// </summary>
    public MicroscopeImage AcquireCcdImage(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
        bool setOptics, AcquireCcdImageOptions options, IStatusUpdateService statusUpdateService, IImageStorageParameters imageStorageParameters = null,
        bool isPreview = false, Rendario.Applications.Common.Tasks.IAutomateColumnValvesService automateColumnValvesService = null, bool keepColumnValvesOpen = false)
    {
        if (setOptics)
        {
            SetOptics(optics, 1);
        }

        var instrument = InstrumentProvider.CreateInstrument();
        var camera = instrument.Acquisition.AvailableCameras.First(c => c.Name == acquisition.Camera.Name);
        var parameters = camera.GetDefaultAcqParams();
        parameters.FromSharedAcquisition(acquisition);
        automateColumnValvesService?.OpenColumnValves();
        statusUpdateService?.ReportStatus($"Acquiring {description} image..");
        var image = WithStagePosition(new MicroscopeImage(camera.AcquireImage(parameters).RawImage), instrument);
        // The image's pixel size: the camera's, binned, over the projection's magnification.
        var magnification = instrument.Column.Optics.Projection.Magnification;
        if (magnification > 0)
        {
            var binning = Math.Max(1, acquisition.Camera.Binning.X);
            image.SpatialScale = new SpatialScale(
                new PhysicalPoint(new PhysicalValue(camera.Properties.PixelSize.X * binning / magnification, Unit.Meter), new PhysicalValue(camera.Properties.PixelSize.Y * binning / magnification, Unit.Meter)),
                new PhysicalPoint(new PhysicalValue(0, Unit.Meter), new PhysicalValue(0, Unit.Meter)));
        }

        return image;
    }

    /// <summary>
    /// Sets the optics (the preset's diffraction mode and camera length among them) and acquires
    /// as <see cref="AcquireCcdImage"/> does; the shutter flag and the test image service change
    /// nothing here, as its options don't.
    /// </summary>
    public MicroscopeImage AcquireCcdImageDiffraction(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
        bool ensureLowDoseShutters, IAcquireTestImageService acquireTestImageService = null, IStatusUpdateService progressReportingService = null,
        Rendario.Applications.Common.Tasks.IAutomateColumnValvesService automateColumnValvesService = null)
    {
        return AcquireCcdImage(optics, acquisition, description, acquireImageTaskFactory, true, AcquireCcdImageOptions.LowDoseAcquisition, progressReportingService,
            automateColumnValvesService: automateColumnValvesService);
    }

    /// <summary>
    /// Acquires as <see cref="AcquireCcdImage"/> does, the optics set first; the camera hands no
    /// intermediate images here, so the set holds the integrated image alone.
    /// </summary>
    public MicroscopeImage AcquirePreviewImage(Optics optics, Acquisition acquisition, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
        ref IPreviewMicroscopeImageSet previewImageSet, IStatusUpdateService progressReportingService = null)
    {
        var image = AcquireCcdImage(optics, acquisition, description, acquireImageTaskFactory, true, AcquireCcdImageOptions.LowDoseAcquisition, progressReportingService, isPreview: true);
        previewImageSet = new PreviewMicroscopeImageSet(image, new MicroscopeImage[0]);
        return image;
    }

    /// <summary>
    /// Sets the STEM optics and scans one full-size frame with the scanning detector that the
    /// acquisition names (the first one when it names none).
    /// </summary>
    public MicroscopeImage AcquireStemImage(Acquisition acquisition, Optics optics, string description, Rendario.Applications.Common.Tasks.IAcquireImageTaskFactory acquireImageTaskFactory,
        IStatusUpdateService statusUpdateService)
    {
        SetStemOptics(optics, false);
        var instrument = InstrumentProvider.CreateInstrument();
        IScanningDetector detector = instrument.Detectors.StemDetectors.FirstOrDefault(d => d.Name == acquisition.ScanningDetector?.Name)
                       ?? instrument.Detectors.StemDetectors.First();
        statusUpdateService?.ReportStatus($"Acquiring {description} image..");
        return WithStagePosition(new MicroscopeImage(instrument.Acquisition.AcquireImage(detector, new FullFrameScan())), instrument);
    }

    private static MicroscopeImage WithStagePosition(MicroscopeImage image, IInstrument instrument)
    {
        image.MicroscopeData.Stage.Position = instrument.Column.Stage.Position;
        return image;
    }

    /// <summary>
    /// One full-size, unbinned frame with no segments chosen.
    /// </summary>
    private sealed class FullFrameScan : IRasterScanParams
    {
        public RasterScanImageSize Size => RasterScanImageSize.Full;

        public int Binning => 1;

        public IDictionary<string, IList<string>> EnabledSegmentNames { get; } = new Dictionary<string, IList<string>>();
    }

    private static void Apply(IColumn column, Optics optics)
    {
        column.SetMode(optics);
        var illumination = column.Optics.Illumination;
        if (optics.SpotIndex.HasValue)
        {
            illumination.SpotSizeIndex = (uint)optics.SpotIndex.Value;
        }

        if (optics.Intensity.HasValue)
        {
            illumination.Intensity = optics.Intensity.Value;
        }

        if (optics.BeamDiameter.HasValue)
        {
            illumination.IlluminatedAreaDiameter = optics.BeamDiameter.Value;
        }

        if (optics.TemMagnification != null && optics.TemMagnification.NominalMagnification > 0)
        {
            column.Optics.Projection.Magnification = optics.TemMagnification.NominalMagnification;
        }
    }
}
