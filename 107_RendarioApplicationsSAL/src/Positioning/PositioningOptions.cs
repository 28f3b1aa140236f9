/*
 * Holds the positioning option objects handed out by the positioning group. Most properties build
 * a new object on every read, with no session and a fixed name, so state set on one returned
 * object is not seen on the next read. LockedAxes and the Z link flag are the only state kept
 * between calls.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  public class PositioningOptions : IPositioningOptions
  {
    /// <summary>
    /// Internal, so only this assembly can create instances; the positioning group keeps one per
    /// group.
    /// </summary>
    internal PositioningOptions()
    {
    }

    #region IPositioningOptions (SAL interface / object model relationship)

    public IStageCenterX StageCenterX => new StageCenterX(null, "StageCenterX");

    public IStageCenterY StageCenterY => new StageCenterY(null, "StageCenterY");

    public IStageIsInTouchAlarm StageIsInTouchAlarm => new StageIsInTouchAlarm(null, "StageIsInTouchAlarm");

    public IAutoZeroBeamShift AutoZeroBeamShift => new AutoZeroBeamShift(null, "AutoZeroBeamShift");

    /// <summary>
    /// Constant false, so a relink is never recommended.
    /// </summary>
    public bool IsRelinkZPosToFreeWorkingDistanceRecommended => false;

    /// <summary>
    /// Starts false and is changed only by LinkZPosToFreeWorkingDistance and
    /// UnlinkZPosToFreeWorkingDistance, which do nothing but set it.
    /// </summary>
    private bool isZPosLinkedToFreeWorkingDistance = false;
    public bool IsZPosLinkedToFreeWorkingDistance => isZPosLinkedToFreeWorkingDistance;

    public void LinkZPosToFreeWorkingDistance()
    {
      isZPosLinkedToFreeWorkingDistance = true;
    }

    public IMoveWithBeamShift MoveWithBeamShift => new MoveWithBeamShift(null, "MoveWithBeamShift");

    public ISafeStageMoves SafeStageMoves => new SafeStageMoves(null, "SafeStageMoves");

    public void UnlinkZPosToFreeWorkingDistance()
    {
      isZPosLinkedToFreeWorkingDistance = false;
    }

    public void RefreshTiltMap()
    {
    }

    /// <summary>
    /// Always reports true.
    /// </summary>
    public bool CanRefreshTiltMap()
    {
      return true;
    }

    public void AcknowledgeTouchAlarm()
    {
    }

    /// <summary>
    /// Kept in a field, unlike the other axis sets, so every read of LockedAxes returns the same
    /// object, which starts with no axes.
    /// </summary>
    private ILockedAxes lockedAxes = new StageAxesParameter(null, "LockedAxes", StageAxisMask.None);

    public ILockedAxes LockedAxes => lockedAxes;

    public INotHomedAxes NotHomedAxes => new StageAxesParameter(null, "NotHomedAxes", StageAxisMask.None);

    /// <summary>
    /// ReadableAxes and WritableAxes are built without an initial mask, while the other axis sets
    /// start at None.
    /// </summary>
    public IReadableAxes ReadableAxes  => new StageAxesParameter(null, "ReadableAxes");

    public IUnavailableAxes UnavailableAxes => new StageAxesParameter(null, "UnavailableAxes", StageAxisMask.None);

    public IWritableAxes WritableAxes => new StageAxesParameter(null, "WritableAxes");

    public ITiltMapEnabled TiltMapEnabled => new TiltMapEnabled(null, "TiltMapEnabled");

    public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled => new ZTiltSafetyMapEnabled(null, "ZTiltSafetyMapEnabled");

    public IStageRestrictionLimits StageRestrictionLimits => new StageRestrictionLimits();

    public IStageRecording StageRecording => new StageRecording();

    public ITouchAlarmState TouchAlarmState => new TouchAlarmState(null, "TouchAlarmState");

    #endregion IPositioningOptions (SAL interface / object model relationship)
  }
}
