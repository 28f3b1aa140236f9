/*
 * Exposes the stage positioning services of the instrument as one object. It builds three per-beam
 * positioning objects and one beam-independent object, then forwards stage moves, homing, stop,
 * readouts and beam selection to the beam-independent object. Calls that need a particular beam
 * select it by changing PositioningBeam for the duration of the call. That setting is held by the
 * beam-independent object and mirrored in the private beamtype field used for per-beam calls.
 * Several operations log failures and rethrow them as SALPositioningException with a message
 * naming the operation. Coordinate conversion is fixed: every conversion returns its input
 * unchanged.
 */
using System;
using System.Windows;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.Positioning
{
  public class PositioningFunctionGroup : FunctionGroup, IPositioning, IPosition
  {
    #region SAL interface / object model relationsship

    /// <summary>
    /// Lower corner of the stage travel: X and Y at -55 mm, the third length at 0, the fourth
    /// component left null and the angle at 0. Together with StageMax this gives 110 mm of travel
    /// in X and Y, 20 mm in the third length and an angle range of 0 to 360°.
    /// </summary>
    private static readonly Position StageMin = new Position(
      new Length(-55, SIPrefix.Milli),
      new Length(-55, SIPrefix.Milli),
      new Length(0),
      null,
      new Angle(0));
    private static readonly Position StageMax = new Position(
      new Length(55, SIPrefix.Milli),
      new Length(55, SIPrefix.Milli),
      new Length(20, SIPrefix.Milli),
      null,
      new Angle(360, AngleUnit.Degrees));
    /// <summary>
    /// Built once and shared by every instance; RawStagePositionLimits and GetLimitsForPosition
    /// both hand out this same object.
    /// </summary>
    private static readonly Limits<Position> StageLimits = new Limits<Position>(StageMin, StageMax);
    public Limits<Position> RawStagePositionLimits => StageLimits;

    /// <summary>
    /// Ignores both arguments: every position in every coordinate system gets the same fixed raw
    /// stage limits.
    /// </summary>
    public Limits<Position> GetLimitsForPosition(Position position, PositioningCoordinateSystem coordinateSystem)
    {
      return RawStagePositionLimits;
    }

    /// <summary>
    /// Raised after the forwarded move returns by the two Move overloads that take a position or a
    /// MoveSettings, and by the overloads that delegate to them, with a null sender. MoveAsync and
    /// MoveToRawPosition do not raise it.
    /// </summary>
    public event System.EventHandler StageMoveCompleted;

    /// <summary>
    /// Subscriptions are passed straight to the beam-independent object, so that object raises the
    /// event. Because InitializePositioningFunctionGroup replaces the object, handlers added before
    /// a later call to it stay attached to the old instance.
    /// </summary>
    public event System.EventHandler<EventArgs<Position>> StageMoved
    {
      add { beamIndependentPositioning.StageMoved += value; }
      remove { beamIndependentPositioning.StageMoved -= value; }
    }

    /// <summary>
    /// Object model path for the beam-independent and flip stage objects; it is protected so the
    /// cap probe subclass can create its object under the same path.
    /// </summary>
    protected const string PositioningObjectModelName = "Instrument.Positioning";
    private const string ElectronBeamPositioningObjectModelName = "Instrument.Beams.ElectronBeam.Pos";
    private const string IonBeamPositioningObjectModelName = "Instrument.Beams.IonBeam.Pos";
    private const string InfraredBeamPositioningObjectModelName = "Instrument.Beams.InfraredBeam.Pos";
    private const string PositioningHolderIdStateObjectModelName = "Instrument.Positioning.HolderIDState";

    /// <summary>
    /// Target of the forwarded moves, homing, stop, readouts and beam selection; the per-beam
    /// fields below are reached through CurrentBeamPositioning or GetPositionForSpecifiedBeam.
    /// </summary>
    private BeamIndependentPositioning beamIndependentPositioning;
    private ElectronBeamPositioning electronBeamPositioning;
    private IonBeamPositioning ionBeamPositioning;
    private InfraredBeamPositioning infraredBeamPositioning;
    /// <summary>
    /// Internal rather than private, so other types in this assembly can reach the flip stage
    /// object directly; the compustage field below is internal for the same reason.
    /// </summary>
    internal IFlipStagePositioning flipStagePositioning;
    protected const string NotchOrientationReferenceObjectModelName = "Instrument.Alignments.Exchange.NotchOrientationReference";

    private INotchOrientationReference notchOrientationReference;
    internal ICompustagePositioning compustagePositioning;

    public PositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
      : base(configuration, sessionInfo)
    {
      InitializePositioningFunctionGroup(configuration, sessionInfo);
    }

    /// <summary>
    /// Initializes the Positioning function group.
    /// </summary>
    public void InitializePositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
    {
      // Order matters: the three beam objects must exist before the beam-independent object, which
      // takes them as arguments, and that object must exist before the notch orientation
      // reference, which is given it. Calling this again replaces every sub-object with a new one.
      var psp = configuration.PositioningSettings;

      electronBeamPositioning = new ElectronBeamPositioning(sessionInfo, psp, ElectronBeamPositioningObjectModelName);
      ionBeamPositioning = new IonBeamPositioning(sessionInfo, psp, IonBeamPositioningObjectModelName);
      infraredBeamPositioning = new InfraredBeamPositioning(sessionInfo, psp, InfraredBeamPositioningObjectModelName);
      beamIndependentPositioning = new BeamIndependentPositioning(sessionInfo, PositioningObjectModelName,
        electronBeamPositioning, ionBeamPositioning, infraredBeamPositioning);
      flipStagePositioning = SalLogger.Create<FlipStagePositioning, IFlipStagePositioning>(sessionInfo, PositioningObjectModelName);
      notchOrientationReference = new NotchOrientationReference(sessionInfo, NotchOrientationReferenceObjectModelName, beamIndependentPositioning);
      compustagePositioning = new CompustagePositioning();
      PartialWafer = new PartialWafer();
      QuarterWafer = new QuarterWafer();
      ToolHolders = SalLogger.Create<ToolHolders, IToolHolderID>(sessionInfo, PositioningHolderIdStateObjectModelName);
    }

    #endregion SAL interface / object model relationsship

    #region handle selected beam type

    /// <summary>
    /// Gets or sets which beam type should control which stage moves are done.
    /// </summary>
    private BeamType beamtype = BeamType.Electron;

    #endregion handle selected beam type

    #region IStagePositioning IStagePositioningNoBeamType interfaces concerning raw coordinates

    public bool IsBulkStageNavigationAvailable => false;

    /// <summary>
    /// Returns the same Position instance it was given; both coordinate-system arguments are
    /// ignored too. The two overloads below behave the same way.
    /// </summary>
    [Obsolete]
    public Position ConvertCoordinate(BeamType beam, CoordinateSystemType systemCoordinate, Position positionToConvert)
    {
      // BeamType is ignored since everything is based on the common stage

      return positionToConvert;
    }

    public Position ConvertCoordinate(BeamType beam, PositioningCoordinateSystem fromCoordinate, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
    {
      // BeamType is ignored since everything is based on the common stage

      return positionToConvert;
    }

    public Position ConvertCoordinate(BeamType beam, PositioningCoordinateSystem toCoordinate, Position positionToConvert)
    {
      // BeamType is ignored since everything is based on the common stage

      return positionToConvert;
    }

    #endregion

    #region IStagePositioning implementation

    #region beam independent functions

    /// <summary>
    /// The cap probe and safe-move switches are forwarded without logging or wrapping failures.
    /// </summary>
    public void SetCapProbeMoves(bool enable)
    {
      beamIndependentPositioning.SetCapProbeMoves(enable);
    }

    public bool GetCapProbeMoves()
    {
      return beamIndependentPositioning.GetCapProbeMoves();
    }

    public void StageSafeMoves(bool enable)
    {
      beamIndependentPositioning.SetStageSafeMoves(enable);
    }

    /// <summary>
    /// A SALPositioningException is logged and rethrown with a bare throw, so its stack trace is
    /// kept. Any other exception is wrapped with a message naming the operation and keeping the
    /// original as the inner exception, then logged and thrown. IsHomed, RawPosition,
    /// MoveToRawPosition, HomeAllAxes and HomeAxes repeat this pattern.
    /// </summary>
    public void StopMoving(bool isEmergencyStop)
    {
      try
      {
        beamIndependentPositioning.StopMoving(isEmergencyStop);
      }
      catch (SALPositioningException pEx)
      {
        SalLogger.LogException(pEx);
        throw;
      }
      catch (Exception ex)
      {
        var newEx = new SALPositioningException("Cannot stop stage move operation", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }

    public bool IsHomed
    {
      get
      {
        try
        {
          return beamIndependentPositioning.IsHomed();
        }
        catch (SALPositioningException pEx)
        {
          SalLogger.LogException(pEx);
          throw;
        }
        catch (Exception ex)
        {
          var newEx = new SALPositioningException("Cannot determine if stage is homed", ex);
          SalLogger.LogException(newEx);
          throw newEx;
        }
      }
    }

    public Position RawPosition
    {
      get
      {
        try
        {
          return beamIndependentPositioning.GetRawPosition();
        }
        catch (SALPositioningException pEx)
        {
          SalLogger.LogException(pEx);
          throw;
        }
        catch (Exception ex)
        {
          var newEx = new SALPositioningException("Cannot get the position in raw coordinates", ex);
          SalLogger.LogException(newEx);
          throw newEx;
        }
      }
    }

    /// <summary>
    /// Passes every argument through unchanged and returns the axis mask that the beam-independent
    /// object reports; range adjustment, the precision threshold and the settling time mode are all
    /// handled there.
    /// </summary>
    public StageAxisMask MoveToRawPosition(Position position, PositioningMoveMode positioningMoveMode, PositioningRangeAdjustmentMode rangeAdjustmentMode, Position precisionThreshold, PositioningSettlingTimeUsageMode settlingTimeUsageMode)
    {
      try
      {
        return beamIndependentPositioning.MoveToRawPosition(position, positioningMoveMode, rangeAdjustmentMode, precisionThreshold, settlingTimeUsageMode);
      }
      catch (SALPositioningException pEx)
      {
        SalLogger.LogException(pEx);
        throw;
      }
      catch (Exception ex)
      {
        var newEx = new SALPositioningException("Cannot move stage", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }


    public void HomeAllAxes()
    {
      try
      {
        beamIndependentPositioning.HomeAllAxes();
      }
      catch (SALPositioningException pEx)
      {
        SalLogger.LogException(pEx);
        throw;
      }
      catch (Exception ex)
      {
        var newEx = new SALPositioningException("Cannot home all stage axes", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }

    public void HomeAxes(StageAxisMask axesMask)
    {
      try
      {
        beamIndependentPositioning.HomeAxes(axesMask);
      }
      catch (SALPositioningException pEx)
      {
        SalLogger.LogException(pEx);
        throw;
      }
      catch (Exception ex)
      {
        // The requested mask is formatted into the message so the log names the axes that failed
        // to home.
        var newEx = new SALPositioningException($"Cannot home selected ({axesMask}) stage axes", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }

    #endregion beam independent functions

    /// <summary>
    /// Unlike the raw readouts above, errors from this call and from the Move overloads are neither
    /// logged nor wrapped by this class.
    /// </summary>
    public Position GetPosition(PositioningCoordinateSystem cs)
    {
      return beamIndependentPositioning.GetPosition(cs);
    }

    /// <summary>
    /// StageMoveCompleted is raised only when the forwarded move returns normally; if it throws, no
    /// completion is signalled.
    /// </summary>
    public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      beamIndependentPositioning.Move(position, positioningMoveMode, cs);

      if (null != StageMoveCompleted)
      {
        StageMoveCompleted(null, EventArgs.Empty);
      }
    }

    public void Move(MoveSettings moveSettings)
    {
      beamIndependentPositioning.Move(moveSettings.Position, moveSettings.PositioningMoveMode, moveSettings.PositioningCoordinateSystem);

      if (null != StageMoveCompleted)
      {
        StageMoveCompleted(null, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Switches PositioningBeam to the requested beam, moves, and then restores the previous beam.
    /// The setter throws SALException for any beam other than Electron, Ion, Infrared or Pseudo,
    /// and in that case no move takes place.
    /// </summary>
    public void Move(BeamType beamType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      var oldBt = PositioningBeam;
      PositioningBeam = beamType;
      Move(position, positioningMoveMode, cs);
      PositioningBeam = oldBt;
    }

    /// <summary>
    /// Maps the view to a beam: Sem to Electron, Fib to Ion, Fl to Infrared, and TopView or MapView
    /// to Pseudo. Any other view leaves the current beam in place. The finally block restores the
    /// previous beam even when the move throws.
    /// </summary>
    public void Move(StageNavigationViewType navigationType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      var oldBt = PositioningBeam;

      try
      {
        switch (navigationType)
        {
          case StageNavigationViewType.Sem:
            PositioningBeam = BeamType.Electron;
            break;
          case StageNavigationViewType.Fib:
            PositioningBeam = BeamType.Ion;
            break;
          case StageNavigationViewType.Fl:
            PositioningBeam = BeamType.Infrared;
            break;
          case StageNavigationViewType.TopView:
          case StageNavigationViewType.MapView:
            PositioningBeam = BeamType.Pseudo;
            break;
        }
        Move(position, positioningMoveMode, cs);
      }
      finally
      {
        PositioningBeam = oldBt;
      }
    }

    /// <summary>
    /// Same as the BeamType overload above, except that the target, mode and coordinate system are
    /// read from MoveSettings.
    /// </summary>
    public void Move(BeamType beamType, MoveSettings moveSettings)
    {
      var oldBt = PositioningBeam;
      PositioningBeam = beamType;
      Move(moveSettings.Position, moveSettings.PositioningMoveMode, moveSettings.PositioningCoordinateSystem);
      PositioningBeam = oldBt;
    }

    /// <summary>
    /// Uses the same view-to-beam mapping and the same restore-in-finally as the overload that
    /// takes separate arguments.
    /// </summary>
    public void Move(StageNavigationViewType navigationType, MoveSettings moveSettings)
    {
      var oldBt = PositioningBeam;

      try
      {
        switch (navigationType)
        {
          case StageNavigationViewType.Sem:
            PositioningBeam = BeamType.Electron;
            break;
          case StageNavigationViewType.Fib:
            PositioningBeam = BeamType.Ion;
            break;
          case StageNavigationViewType.Fl:
            PositioningBeam = BeamType.Infrared;
            break;
          case StageNavigationViewType.TopView:
          case StageNavigationViewType.MapView:
            PositioningBeam = BeamType.Pseudo;
            break;
        }
        Move(moveSettings.Position, moveSettings.PositioningMoveMode, moveSettings.PositioningCoordinateSystem);
      }
      finally
      {
        PositioningBeam = oldBt;
      }
    }

    public void MoveWithinImage(Point imageCoordinate)
    {
    }

    public void MoveWithinImage(BeamType beamType, Point imageCoordinate)
    {
    }

    /// <summary>
    /// Starts the move through the beam-independent object and does not raise StageMoveCompleted.
    /// </summary>
    public void MoveAsync(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      beamIndependentPositioning.MoveAsync(position, positioningMoveMode, cs);
    }

    /// <summary>
    /// Delegates to the object for the selected beam, so it throws SALException while
    /// PositioningBeam is Pseudo.
    /// </summary>
    public bool IsCurrentPositionInPrecisionRange(Position requestedPosition, PositioningCoordinateSystem coordinateSystem, Position precisionThreshold, out Position currentPosition)
    {
      return CurrentBeamPositioning.IsCurrentPositionInPrecisionRange(requestedPosition, coordinateSystem, precisionThreshold, out currentPosition);
    }

    /// <summary>
    /// Selects the per-beam object from the cached beamtype field, which the PositioningBeam setter
    /// keeps in step with the beam-independent object. Pseudo has no per-beam object, so any
    /// per-beam call made while it is selected throws.
    /// </summary>
    private BeamPositioning CurrentBeamPositioning
    {
      get
      {
        BeamPositioning bp;
        switch (beamtype)
        {
          case BeamType.Electron:
            bp = electronBeamPositioning;
            break;
          case BeamType.Ion:
            bp = ionBeamPositioning;
            break;
          case BeamType.Infrared:
            bp = infraredBeamPositioning;
            break;
          default:
            throw new SALException("Not supported operation");
        }
        return bp;
      }
    }

    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
    {
      CurrentBeamPositioning.RotateCompucentric(rotationAngle, positioningMoveMode);
    }

    /// <summary>
    /// The finally block puts the previous beam back whether or not the rotation throws. With
    /// Pseudo, the inner call throws SALException from CurrentBeamPositioning.
    /// </summary>
    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, BeamType beamType)
    {
      var oldBt = PositioningBeam;

      try
      {
        //  perform rotation in given beam
        PositioningBeam = beamType;
        RotateCompucentric(rotationAngle, positioningMoveMode);
      }
      finally
      {
        //  set back to original rotationBeamType
        PositioningBeam = oldBt;
      }
    }

    /// <summary>
    /// Views without a case keep the Electron default. TopView and MapView select Pseudo, so a
    /// rotation requested for them ends in SALException.
    /// </summary>
    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, StageNavigationViewType viewType)
    {
      // map ViewType to PositioningBeam
      var bt = BeamType.Electron;
      switch (viewType)
      {
        case StageNavigationViewType.Sem:
          bt = BeamType.Electron;
          break;
        case StageNavigationViewType.Fib:
          bt = BeamType.Ion;
          break;
        case StageNavigationViewType.Fl:
          bt = BeamType.Infrared;
          break;
        case StageNavigationViewType.TopView:
        case StageNavigationViewType.MapView:
          bt = BeamType.Pseudo;
          break;
      }
      RotateCompucentric(rotationAngle, positioningMoveMode, bt);
    }

    /// <summary>
    /// Only SALPositioningException is caught, logged and rethrown; any other exception passes
    /// through without being logged or wrapped.
    /// </summary>
    public void TiltEucentric(Angle tiltAngle, PositioningMoveMode positioningMoveMode)
    {
      try
      {
        beamIndependentPositioning.TiltEucentric(tiltAngle, positioningMoveMode);
      }
      catch (SALPositioningException pEx)
      {
        SalLogger.LogException(pEx);
        throw;
      }
    }

    /// <summary>
    /// Every exception, including a SALPositioningException, is wrapped in a new
    /// SALPositioningException before it is logged and thrown.
    /// </summary>
    public void SetAutoZeroBeamShift(bool enableAutoZeroBeamShift)
    {
      try
      {
        beamIndependentPositioning.SetAutoZeroBeamShift(enableAutoZeroBeamShift);
      }
      catch (Exception ex)
      {
        var newEx = new SALPositioningException("Cannot determine if Z-FWD relink is recommended", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }

    /// <summary>
    /// Returns the flag reported by the beam-independent object; failures are wrapped and logged
    /// the same way as in SetAutoZeroBeamShift.
    /// </summary>
    public bool SetMoveWithBeamShift(bool enableMoveWithBeamShift)
    {
      try
      {
        return beamIndependentPositioning.SetMoveWithBeamShift(enableMoveWithBeamShift);
      }
      catch (Exception ex)
      {
        var newEx = new SALPositioningException("Cannot determine if Z-FWD relink is recommended", ex);
        SalLogger.LogException(newEx);
        throw newEx;
      }
    }

    /// <summary>
    /// Reads the position from the named beam's own object without changing PositioningBeam; Pseudo
    /// and any other beam throw SALException.
    /// </summary>
    public Position GetPositionForSpecifiedBeam(BeamType bt, PositioningCoordinateSystem cs)
    {
      Position posToRetrun;
      switch (bt)
      {
        case BeamType.Electron:
          posToRetrun = electronBeamPositioning.GetPosition(cs);
          break;
        case BeamType.Ion:
          posToRetrun = ionBeamPositioning.GetPosition(cs);
          break;
        case BeamType.Infrared:
          posToRetrun = infraredBeamPositioning.GetPosition(cs);
          break;
        default:
          throw new SALException("Not supported operation");
      }
      return posToRetrun;
    }

    /// <summary>
    /// Wraps the raw value in a new Current on each read.
    /// </summary>
    public Current StageCurrent
    {
      get => new Current(beamIndependentPositioning.GetStageCurrent());
    }

    public void ResetBeamShift(bool compensate)
    {
      beamIndependentPositioning.ResetBeamShift(compensate);
    }

    /// <summary>
    /// BeamTravel and SightPositioning are read from the current beam-independent object on each
    /// access, not cached here.
    /// </summary>
    public IBeamTravel BeamTravel
    {
      get => beamIndependentPositioning.BeamTravel;
    }

    public ISightPositioning SightPositioning
    {
      get => beamIndependentPositioning.SightPositioning;
    }

    public IFlipStagePositioning FlipStagePositioning
    {
      get => flipStagePositioning;
    }

    #endregion IStagePositioning implementation

    /// <summary>
    /// The getter reads the beam-independent object. The setter accepts only Electron, Ion,
    /// Infrared and Pseudo and throws SALException for any other value before changing anything.
    /// After a valid set, beamtype is copied back from the beam-independent object so
    /// CurrentBeamPositioning follows the same beam.
    /// </summary>
    public BeamType PositioningBeam
    {
      get
      {
        return beamIndependentPositioning.Beamtype;
      }
      set
      {
        if (value == BeamType.Electron)
        {
          beamIndependentPositioning.Beamtype = BeamType.Electron;
        }
        else if (value == BeamType.Ion)
        {
          beamIndependentPositioning.Beamtype = BeamType.Ion;
        }
        else if (value == BeamType.Infrared)
        {
          beamIndependentPositioning.Beamtype = BeamType.Infrared;
        }
        else if (value == BeamType.Pseudo)
        {
          beamIndependentPositioning.Beamtype = BeamType.Pseudo;
        }
        else
        {
          throw new SALException("Beam Type = " + value + "is not supported.");
        }
        beamtype = beamIndependentPositioning.Beamtype;
      }
    }

    public IPositioningOptions PositioningOptions
    {
      get => positioningOptions;
    }

    public INotchOrientationReference NotchOrientationReference => notchOrientationReference;

    /// <summary>
    /// Created once per instance; PositioningOptions returns this same object on every read.
    /// </summary>
    private PositioningOptions positioningOptions = new PositioningOptions();
    /// <summary>
    /// Adds the R component of the sample-holder position to the notch reference angle and
    /// normalizes the sum in degrees. For example, R of 350° plus a notch angle of 30° gives 380°,
    /// which is returned as 20°. The cast throws InvalidCastException if the notch reference does
    /// not implement IActualValue&lt;Angle&gt;.
    /// </summary>
    public Angle SampleOrientation
    {
      get
      {
        var rActualValue = beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.SampleHolder).R;
        var notchAngle = ((IActualValue<Angle>)NotchOrientationReference).ActualValue;
        var addTwoAngle = rActualValue + notchAngle;
        return new Angle(NormalizeAngle(addTwoAngle.GetValue(AngleUnit.Degrees)), AngleUnit.Degrees);
      }
    }

    public void GoToCoincidenceFromEucentric(BeamType beamType)
    {
    }

    /// <summary>
    /// Maps degrees into [0, 360). The C# remainder keeps the sign of the dividend, so -370 becomes
    /// -10 and then 350, while 720 becomes 0.
    /// </summary>
    private double NormalizeAngle(double angle)
    {
      angle %= 360;
      if (angle < 0)
      {
        angle = angle + 360;
      }
      return angle;
    }

    /// <summary>
    /// True only for these six systems; any other system, including QuickFlip, gives false.
    /// </summary>
    public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
    {
      return (cs == PositioningCoordinateSystem.Raw ||
              cs == PositioningCoordinateSystem.FullWaferNotch ||
              cs == PositioningCoordinateSystem.FullWaferFlat ||
              cs == PositioningCoordinateSystem.PartialWafer ||
              cs == PositioningCoordinateSystem.TomographyTable ||
              cs == PositioningCoordinateSystem.SampleHolder);
    }

    /// <summary>
    /// Assigned in InitializePositioningFunctionGroup, so each call to it replaces the object;
    /// QuarterWafer and ToolHolders are replaced the same way.
    /// </summary>
    public IPartialWafer2 PartialWafer
    {
      get;
      private set;
    }

    [Obsolete]
    public IQuarterWafer QuarterWafer { get; private set; }

    public IToolHolderID Holders { get; }

    public ICompustagePositioning CompustagePositioning
    {
      get
      {
        return compustagePositioning;
      }
    }

    public IToolHolderID ToolHolders { get; private set; }
  }
}
