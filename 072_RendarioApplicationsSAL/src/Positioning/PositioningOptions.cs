/*
 * Exposes positioning options as a thin facade over one PositioningFunctionGroupBase. Almost every
 * member reads from, or forwards to, the group's beam-independent positioning object at call time,
 * so each getter returns whatever that object holds at that moment, including null. Only the
 * Z-link query and the link command consult UseCompustagePositioning and may go to the compustage
 * positioning object instead. Tilt-map refresh uses the tilt-map parameter when it is usable and
 * otherwise falls back to the coincidence working distance.
 */
using Rendario.Applications.SAL.Exceptions;

namespace Rendario.Applications.SAL.Positioning
{
  public class PositioningOptions : IPositioningOptions
  {
    #region Variables
    /// <summary>
    /// Set once in the constructor and dereferenced by every member, so it must not be null.
    /// </summary>
    private PositioningFunctionGroupBase functionGroup;
    #endregion

    #region Constructor
    public PositioningOptions(PositioningFunctionGroupBase functionGroup)
    {
      this.functionGroup = functionGroup;
    }
    #endregion

    #region IPositioningOptions Members

    public IStageCenterX StageCenterX
    {
      get
      {
        return (functionGroup.beamIndependentPositioning.stageCenterX);
      }
    }

    public IStageCenterY StageCenterY
    {
      get
      {
        return (functionGroup.beamIndependentPositioning.stageCenterY);
      }
    }

    public IStageIsInTouchAlarm StageIsInTouchAlarm
    {
      get
      {
        return (functionGroup.beamIndependentPositioning.StageIsInTouchAlarm);
      }
    }

    public IAutoZeroBeamShift AutoZeroBeamShift
    {
      get 
      { 
        return (functionGroup.beamIndependentPositioning.AutoZeroBeamShift);
      }
    }

    /// <summary>
    /// Always asks the beam-independent side, even when compustage positioning is in use.
    /// </summary>
    public bool IsRelinkZPosToFreeWorkingDistanceRecommended
    {
      get 
      {
        return (functionGroup.beamIndependentPositioning.IsRelinkZPosToFreeWorkingDistanceRecommended());
      }
    }

    public bool IsZPosLinkedToFreeWorkingDistance
    {
      get
      {
        // Uses the same flag as LinkZPosToFreeWorkingDistance, so the query reports on the side
        // that a link request would go to.
        if (functionGroup.UseCompustagePositioning)
          return functionGroup.compustagePositioning.IsLinked();
        else
          return functionGroup.beamIndependentPositioning.IsZPosLinkedToFreeWorkingDistance();
      }
    }

    /// <summary>
    /// Sends the link request to compustage positioning when the group uses it, and otherwise to
    /// beam-independent positioning.
    /// </summary>
    public void LinkZPosToFreeWorkingDistance()
    {
      if (functionGroup.UseCompustagePositioning)
      {
        functionGroup.compustagePositioning.LinkZToWorkingDistance();
      }
      else
      {
        functionGroup.beamIndependentPositioning.LinkZPosToFreeWorkingDistance();
        Sleeping.Sleep(0);
      }
    }

    public IMoveWithBeamShift MoveWithBeamShift
    {
      get { return functionGroup.beamIndependentPositioning.MoveWithBeamShift; }
    }

    public ISafeStageMoves SafeStageMoves
    {
      get { return functionGroup.beamIndependentPositioning.SafeStageMoves; }
    }

    /// <summary>
    /// Unlike linking, unlinking ignores UseCompustagePositioning and always calls the
    /// beam-independent side.
    /// </summary>
    public void UnlinkZPosToFreeWorkingDistance()
    {
      functionGroup.beamIndependentPositioning.UnlinkZPosToFreeWorkingDistance();
    }
    #endregion

    #region Implementation of Rendario.Applications.SAL.Automation.BeamIndependentPositioning.IBeamIndependentPositioning

    /// <summary>
    /// The axis sets below come straight from fields of the beam-independent object, with no
    /// compustage alternative.
    /// </summary>
    public ILockedAxes LockedAxes
    {
      get { return functionGroup.beamIndependentPositioning.lockedAxes; }
    }

    public INotHomedAxes NotHomedAxes
    {
      get { return functionGroup.beamIndependentPositioning.notHomedAxes; }
    }

    public IReadableAxes ReadableAxes
    {
      get { return functionGroup.beamIndependentPositioning.readableAxes; }
    }

    public IUnavailableAxes UnavailableAxes
    {
      get { return functionGroup.beamIndependentPositioning.unavailableAxes; }
    }

    public IWritableAxes WritableAxes
    {
      get { return functionGroup.beamIndependentPositioning.writableAxes; }
    }

    public ITiltMapEnabled TiltMapEnabled 
    { 
      get { return functionGroup.beamIndependentPositioning.tiltMapEnabled; } 
    }

    public IZTiltSafetyMapEnabled ZTiltSafetyMapEnabled 
    { 
      get { return functionGroup.beamIndependentPositioning.zTiltSafetyMapEnabled; } 
    }

    /// <summary>
    /// The expression-bodied getters behave like the block getters: each read goes back to the
    /// group.
    /// </summary>
    public IStageRestrictionLimits StageRestrictionLimits => functionGroup.beamIndependentPositioning.StageRestrictionLimits;

    public IStageRecording StageRecording => functionGroup.beamIndependentPositioning.StageRecording;
    
    public ITouchAlarmState TouchAlarmState
    {
      get { return functionGroup.beamIndependentPositioning.touchAlarmState; }
    }

    /// <summary>
    /// The first branch runs only when the tilt-map parameter exists and is available; its refresh
    /// toggles the parameter off and then on. Otherwise, if a coincidence working distance exists,
    /// that is used instead. If neither is present, nothing happens.
    /// </summary>
    public void RefreshTiltMap()
    {
      //Very ugly 'if' because applied currents depend on WD and: 
      //XTDocOnline: Tilt map is enabled only if the Z Moves without Beam Shift function 
      //is enabled in the chamber stage control panel
      if (this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable)
        this.TiltMapEnabled.RefreshTiltMap();
      else if (this.functionGroup.beamIndependentPositioning.coincidenceWD != null)
      {
        // Requests the working distance that is already in place, so the value itself does not
        // change.
        this.functionGroup.beamIndependentPositioning.coincidenceWD.TargetValue = this.functionGroup.beamIndependentPositioning.coincidenceWD.ActualValue;
      }
    }

    /// <summary>
    /// Mirrors the two branches of RefreshTiltMap. It is true exactly when RefreshTiltMap would
    /// act, and false when it would do nothing.
    /// </summary>
    public bool CanRefreshTiltMap()
    {
      return (this.TiltMapEnabled != null && this.TiltMapEnabled.IsAvailable == true) ||
        this.functionGroup.beamIndependentPositioning.coincidenceWD != null;
    }
    /// <summary>
    /// Forwards to the beam-independent side with no compustage check.
    /// </summary>
    public void AcknowledgeTouchAlarm()
    {
      this.functionGroup.beamIndependentPositioning.AcknowledgeTouchAlarm();
    }
    #endregion
  }
}
