/*
 * Builds stage position controllers that all share one stage position tracker, one basic
 * calibration and one alignment transformation applier, each captured when the factory is
 * constructed. The constructor also starts the tracker with a quarter-second interval, so tracking
 * is already running before the first controller exists. Each CreateStagePositionController call
 * returns a new controller over those same shared objects.
 */
using System;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.Infrastructure.Common;

/// <inheritdoc />
public class StagePositionControllerFactory : IStagePositionControllerFactory
{
    /// <summary>
    /// Passed to StartTracking as a TimeSpan. 250 ms gives four tracking updates per second.
    /// </summary>
    private const int TrackingInterval = 250; // milliseconds; = 1/4 s

    private Types.AtlasAlignment.IAlignmentTransformationApplier AlignmentTransformationApplier { get; }
    private IStagePositionTracker StagePositionTracker { get; }
    private IBasicCalibration BasicCalibration { get; }

    /// <summary>
    ///     <inheritdoc cref="StagePositionControllerFactory" />
    /// </summary>
    /// <param name="stagePositionTracker"> <see cref="IStagePositionTracker"/> </param>
    /// <param name="calibrationService"> <see cref="ICalibrationService"/> </param>
    /// <param name="alignmentTransformationApplier"> <see cref="Types.AtlasAlignment.IAlignmentTransformationApplier"/> </param>
    public StagePositionControllerFactory(
        IStagePositionTracker stagePositionTracker,
        ICalibrationService calibrationService,
        Types.AtlasAlignment.IAlignmentTransformationApplier alignmentTransformationApplier)
    {
        StagePositionTracker = stagePositionTracker;
        // BasicCalibration is read once here and the service itself is not kept. Controllers
        // created later receive this same calibration object.
        BasicCalibration = calibrationService.BasicCalibration;
        AlignmentTransformationApplier = alignmentTransformationApplier;
        // Tracking starts as a side effect of construction, and nothing in this class stops it.
        stagePositionTracker.StartTracking(TimeSpan.FromMilliseconds(TrackingInterval));
    }

    /// <inheritdoc />
    public IStagePositionController CreateStagePositionController()
    {
        return new StagePositionController(StagePositionTracker, BasicCalibration, AlignmentTransformationApplier);
    }
}
