/*
 * Exposes stage positioning as one facade over sub-components that
 * InitializePositioningFunctionGroup creates: a beam-independent positioner that does most of the
 * work, a compustage positioner used only while the compustage is active and extended, and flip
 * stage, options, notch reference, wafer and tool holder helpers. Most public members forward to
 * the beam-independent positioner. They log a SALPositioningException and rethrow it, and they
 * wrap a COMException into a logged SALPositioningException. Beam-specific overloads save
 * PositioningBeam, set it for the call, and restore it in a finally block. Move-style members
 * raise StageMoveCompleted only after the backend call returns normally. The derived
 * PositioningFunctionGroup adds a cap probe positioner.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.RetractableDevices;

using System.Linq;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
  public class PositioningFunctionGroupBase : FunctionGroup, IPositioning, IPosition
  {
    #region fields
    /// <summary>
    /// Object model paths passed to the sub-components when they are created in
    /// InitializePositioningFunctionGroup or in the constructor.
    /// </summary>
    protected const string NotchOrientationReferenceObjectModelName = "Instrument.Alignments.Exchange.NotchOrientationReference";
    protected const string PositioningObjectModelName = "Instrument.Positioning";
    protected const string ActiveStageObjectModelName = "Instrument.Positioning.ActiveStage";
    protected const string CompustageObjectModelName = "Instrument.Positioning.Compustage";
    protected const string ToolHolderIdStateObjectModelName = "Instrument.Positioning.HolderIDState";

    #region interface implementations
    /// <summary>
    /// Default backend for nearly every member; it also holds the current positioning beam that
    /// PositioningBeam reads and writes.
    /// </summary>
    internal BeamIndependentPositioning beamIndependentPositioning;
    internal IFlipStagePositioning flipStagePositioning;
    /// <summary>
    /// Backend used instead of beamIndependentPositioning for moves and position reads whenever
    /// UseCompustagePositioning is true.
    /// </summary>
    internal CompustagePositioning compustagePositioning;
    /// <summary>
    /// Component created with this group as an argument and returned by the CompustagePositioning
    /// property; it is distinct from the compustagePositioning backend.
    /// </summary>
    private ICompustagePositioning compustage;
    /// <summary>
    /// Consulted by UseCompustagePositioning to check that the compustage is the stage currently
    /// selected.
    /// </summary>
    internal ActiveStage activeStage;
    private IPositioningOptions positioningOptions;
    private INotchOrientationReference notchOrientationReference;
    #endregion
    #endregion
    #region events
    /// <summary>
    /// Raised with a null sender and EventArgs.Empty after a move call returns; it is not raised
    /// when the move throws.
    /// </summary>
    public event EventHandler StageMoveCompleted;
    /// <summary>
    /// Handlers are stored on the beam-independent positioner, so this group never raises
    /// StageMoved itself; add and remove go to whatever component the field holds at that moment.
    /// </summary>
    public event EventHandler<Rendario.EventArgs<Position>> StageMoved
    {
      add
      {
        this.beamIndependentPositioning.StageMoved += value;
      }
      remove
      {
        this.beamIndependentPositioning.StageMoved -= value;
      }
    }
    #endregion
    #region constructors
    /// <summary>
    /// Sub-components are created first so that Holders and any later member can use them.
    /// </summary>
    public PositioningFunctionGroupBase(ISALConfiguration configuration, ISessionInformation sessionInfo)
      : base(configuration, sessionInfo)
    {
      this.InitializePositioningFunctionGroup(configuration, sessionInfo);

      this.Holders = SalLogger.Create<ToolHolders, IToolHolderID>(sessionInfo, ToolHolderIdStateObjectModelName);
    }
    #endregion
    #region methods
    /// <summary>
    /// Switches the default beam to the ion beam only on a tool that offers the ion beam and no
    /// electron beam; in every other case the backend's own default beam is kept.
    /// </summary>
    protected override void Initialize()
    {
      if (this.microscopeParent.Beams.AvailableBeams.Contains(BeamType.IonBeam) &&
          !this.microscopeParent.Beams.AvailableBeams.Contains(BeamType.ElectronBeam))
      {
        this.beamIndependentPositioning.Beamtype = BeamType.IonBeam;
      }
    }

    /// <summary>
    /// True only when all of these hold: the compustage backend is available, the active stage is
    /// available and set to Compustage, and the retractable device manager lists a compustage whose
    /// actual state is Extended. Example: an active compustage that is retracted gives false, so
    /// moves and position reads go to the beam-independent positioner.
    /// </summary>
    internal bool UseCompustagePositioning
    {
      get
      {
        bool useCompustagePositioning = false;

        if (this.compustagePositioning.IsAvailable && this.activeStage.IsAvailable && this.activeStage.ActiveStageState == StageType.Compustage)
        {
          // Reached only when the first three conditions hold, because && short-circuits; this
          // keeps the retractable device interface from being queried otherwise.
          var retractableDeviceInterface = Microscope.GetMicroscopeInterface().RetractableDevices;

          if (retractableDeviceInterface.RetractableDeviceManager.Contains(RetractableDeviceType.Compustage))
          {
            var compustage = retractableDeviceInterface.RetractableDeviceManager[RetractableDeviceType.Compustage];
            // A registered entry can still be null, so it is checked before its state is read.
            if (compustage != null && compustage.State.ActualValue == RetractableDeviceState.Extended)
            {
              useCompustagePositioning = true;
            }
          }
        }

        return useCompustagePositioning;
      }
    }

    /// <summary>
    /// Returns the compustage component, not the compustagePositioning backend.
    /// </summary>
    public ICompustagePositioning CompustagePositioning
    {
      get
      {
        return this.compustage;
      }
    }

    public Limits<Position> RawStagePositionLimits
    {
      get
      {
        return this.beamIndependentPositioning.RawStagePositionLimits;
      }
    }

    /// <summary>
    /// Maps the old CoordinateSystemType through CoordinateSystemHelper and converts from Raw
    /// coordinates.
    /// </summary>
    [Obsolete]
    public Position ConvertCoordinate(BeamType beam,
      CoordinateSystemType systemCoordinate,
      Position positionToConvert)
    {
      return ConvertCoordinate(beam, PositioningCoordinateSystem.Raw, CoordinateSystemHelper.ConvertCoordinateSystemType(systemCoordinate), positionToConvert);
    }
    /// <summary>
    /// Overload that always converts from Raw coordinates.
    /// </summary>
    public Position ConvertCoordinate(BeamType beam,
      PositioningCoordinateSystem toCoordinate, 
      Position positionToConvert)
    {
      return ConvertCoordinate(beam, PositioningCoordinateSystem.Raw, toCoordinate, positionToConvert);
    }

    /// <summary>
    /// SALPositioningException is logged and rethrown with throw; so its stack is kept.
    /// COMException is wrapped with a message prefix and the original as inner exception, then
    /// logged and thrown. Any other exception passes through unlogged. Later members repeat this
    /// pattern.
    /// </summary>
    public Position ConvertCoordinate(BeamType beam,
      PositioningCoordinateSystem fromCoordinate,
      PositioningCoordinateSystem toCoordinate,
      Position positionToConvert)
    {
      try
      {
        return this.beamIndependentPositioning.ConvertCoordinate(beam, fromCoordinate, toCoordinate, positionToConvert);
      }
      catch (SALPositioningException exception)
      {
        SalLogger.LogException(exception);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot Convert Coordinate. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// The beam lives on the backend, so the beam-specific overloads that change it must restore
    /// the saved value, or later calls would silently use the wrong beam.
    /// </summary>
    public BeamType PositioningBeam
    {
      get
      {
        return this.beamIndependentPositioning.Beamtype;
      }
      set
      {
        this.beamIndependentPositioning.Beamtype = value;
      }
    }

    /// <summary>
    /// The emergency flag is passed unchanged to the backend.
    /// </summary>
    public void StopMoving(bool isEmergencyStop)
    {
      try
      {
        this.beamIndependentPositioning.StopMoving(isEmergencyStop);
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot stop stage move operation. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// The getter queries the backend on every read and can throw.
    /// </summary>
    public bool IsHomed
    {
      get
      {
        try
        {
          return this.beamIndependentPositioning.IsHomed();
        }
        catch (SALPositioningException exception)
        {
          SalLogger.LogException(exception);
          throw;
        }
        catch (COMException exception)
        {
          SALPositioningException salException = new SALPositioningException("Cannot determine if stage is homed." + exception.Message, exception);
          SalLogger.LogException(salException);
          throw salException;
        }
      }
    }
    /// <summary>
    /// The getter queries the backend on every read. It ignores UseCompustagePositioning and always
    /// reads in Raw coordinates.
    /// </summary>
    public Position RawPosition
    {
      get
      {
        try
        {
          return this.beamIndependentPositioning.GetRawPosition();
        }
        catch (SALPositioningException exception)
        {
          SalLogger.LogException(exception);
          throw;
        }
        catch (COMException exception)
        {
          SALPositioningException salException = new SALPositioningException("Cannot get the position in raw coordinates." + exception.Message, exception);
          SalLogger.LogException(salException);
          throw salException;
        }
      }
    }

    /// <summary>
    /// Always uses the beam-independent backend in Raw coordinates, even while the compustage is
    /// active. The axis mask from the backend is returned unchanged after StageMoveCompleted has
    /// been raised.
    /// </summary>
    public StageAxisMask MoveToRawPosition(Position position,
      PositioningMoveMode positioningMoveMode,
      PositioningRangeAdjustmentMode rangeAdjustmentMode,
      Position precisionThreshold,
      PositioningSettlingTimeUsageMode settlingTimeUsageMode)
    {
      try
      {
        StageAxisMask result = this.beamIndependentPositioning.MoveToPosition(position, positioningMoveMode, rangeAdjustmentMode, precisionThreshold, settlingTimeUsageMode, PositioningCoordinateSystem.Raw, false);

        // The event is raised only when it has subscribers, because invoking a null delegate would
        // throw.
        if (this.StageMoveCompleted != null)
        {
          StageMoveCompleted(null, EventArgs.Empty);
        }
        return result;
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot move stage. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// UseCompustagePositioning is read once to pick the backend. Only the compustage backend
    /// receives the view type. The beam-independent path uses the current PositioningBeam with
    /// fixed settings: moving outside the range threshold is allowed, there is no precision
    /// threshold, settling time is based on the requested position, and the final flag is false.
    /// </summary>
    public void Move(Position position,
      PositioningMoveMode positioningMoveMode,
      PositioningCoordinateSystem cs,
      StageNavigationViewType stageNavigationViewType)
    {
      try
      {
        if (this.UseCompustagePositioning)
        {
          this.compustagePositioning.MoveToPosition(position, positioningMoveMode, cs, stageNavigationViewType);

          if (this.StageMoveCompleted != null)
          {
            StageMoveCompleted(null, EventArgs.Empty);
          }
        }
        else
        {
          this.beamIndependentPositioning.MoveToPosition(position,
                                                         positioningMoveMode,
                                                         PositioningRangeAdjustmentMode.EnableMovingOutsideRangeThreshold,
                                                         Position.Empty,
                                                         PositioningSettlingTimeUsageMode.RequestedPosition,
                                                         cs,
                                                         false);

          if (this.StageMoveCompleted != null)
          {
            StageMoveCompleted(null, EventArgs.Empty);
          }
        }
        
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot move stage. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Temporarily sets the beam, then calls the three-argument Move, which derives the view type
    /// from that beam. The finally block restores the beam even when the move throws.
    /// </summary>
    public void Move(BeamType beamType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      //Backup
      BeamType savedBeam = this.PositioningBeam;
      try
      {
        this.PositioningBeam = beamType;
        this.Move(position, positioningMoveMode, cs);
      }
      finally
      {
        //Restore
        this.PositioningBeam = savedBeam;
      }
    }
    /// <summary>
    /// Maps the current beam to a view type. Beams without a case keep the Electron default; for
    /// example, IonBeam gives Ion.
    /// </summary>
    public void Move(Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      StageNavigationViewType stageNavigationViewType = StageNavigationViewType.Electron;

      switch (this.PositioningBeam)
      {
        case BeamType.ElectronBeam: stageNavigationViewType = StageNavigationViewType.Electron; break;
        case BeamType.UserNavigationCamera: stageNavigationViewType = StageNavigationViewType.User; break;
        case BeamType.IonBeam: stageNavigationViewType = StageNavigationViewType.Ion; break;
        case BeamType.OpticalNavigationCamera: stageNavigationViewType = StageNavigationViewType.Optical; break;

      }
      this.Move(position, positioningMoveMode, cs, stageNavigationViewType);
    }

    /// <summary>
    /// Both Auto and AutoUserOrOptical select UserNavigationCamera, and a view type without a case
    /// leaves the beam unchanged. The original navigationType, not a derived one, is passed on, so
    /// the compustage backend receives Auto as given.
    /// </summary>
    public void Move(StageNavigationViewType navigationType, Position position, PositioningMoveMode positioningMoveMode, PositioningCoordinateSystem cs)
    {
      //Backup
      BeamType savedBeam = this.PositioningBeam;
      try
      {
        switch (navigationType)
        {
          case StageNavigationViewType.Electron: this.PositioningBeam = BeamType.ElectronBeam; break;
          case StageNavigationViewType.Ion: this.PositioningBeam = BeamType.IonBeam; break;
          case StageNavigationViewType.Optical: this.PositioningBeam = BeamType.OpticalNavigationCamera; break;
          case StageNavigationViewType.AutoUserOrOptical:
          case StageNavigationViewType.Auto: this.PositioningBeam = BeamType.UserNavigationCamera; break;
        }
        this.Move(position, positioningMoveMode, cs, navigationType);
      }
      finally
      {
        //Restore
        this.PositioningBeam = savedBeam;
      }
    }

    public void HomeAllAxes()
    {
      try
      {
        this.beamIndependentPositioning.HomeAllAxes();
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot home all stage axes." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// The selected mask is formatted into the error message.
    /// </summary>
    public void HomeAxes(StageAxisMask axesMask)
    {
      try
      {
        this.beamIndependentPositioning.HomeAxes(axesMask);
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException(string.Format("Cannot home selected ({0}) stage axes.", axesMask) + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// The compustage branch always asks for the electron beam position, whatever PositioningBeam
    /// holds. The beam-independent overload takes no beam argument.
    /// </summary>
    public Position GetPosition(PositioningCoordinateSystem cs)
    {
      try
      {
        if (this.UseCompustagePositioning)
        {
          return this.compustagePositioning.GetCurrentPosition(cs, BeamType.ElectronBeam);
        }

        return this.beamIndependentPositioning.GetPosition(cs);
      }
      catch (SALPositioningException exception)
      {
        SalLogger.LogException(exception);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot get stage position." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }
    /// <summary>
    /// Uses the beam currently set; System.Windows.Point gives the target within the image.
    /// </summary>
    public void MoveWithinImage(Point imageCoordinate)
    {
      try
      {

        this.beamIndependentPositioning.MoveWithinImage(imageCoordinate);

        if (this.StageMoveCompleted != null)
        {
          StageMoveCompleted(null, EventArgs.Empty);
        }
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot move stage within image. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Works like the other MoveWithinImage, but under a temporary beam. StageMoveCompleted fires
    /// inside try, so handlers still see beamType as PositioningBeam. The finally block runs after
    /// the catch blocks, so the beam is also restored when an exception is rethrown.
    /// </summary>
    public void MoveWithinImage(BeamType beamType, Point imageCoordinate)
    {
      //Backup
      BeamType savedBeam = this.PositioningBeam;

      try
      {
        this.PositioningBeam = beamType;
        this.beamIndependentPositioning.MoveWithinImage(imageCoordinate);

        if (this.StageMoveCompleted != null)
        {
          StageMoveCompleted(null, EventArgs.Empty);
        }
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot move stage within image. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
      finally
      {
        //Restore
        this.PositioningBeam = savedBeam;

      }
    }

    /// <summary>
    /// currentPosition is filled by the backend. If an exception is thrown, the caller receives no
    /// value.
    /// </summary>
    public bool IsCurrentPositionInPrecisionRange(Position requestedPosition,
      PositioningCoordinateSystem coordinateSystem,
      Position precisionThreshold,
      out Position currentPosition)
    {
      try
      {
        return this.beamIndependentPositioning.IsCurrentPositionInPrecisionRange(requestedPosition, coordinateSystem, precisionThreshold, out currentPosition);
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("IsCurrentPositionInPrecisionRange threw and exception." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Unlike the move members, this one raises no StageMoveCompleted.
    /// </summary>
    public void TiltEucentric(Angle tiltAngle,
      PositioningMoveMode positioningMoveMode)
    {
      try
      {
        this.beamIndependentPositioning.TiltEucentric(tiltAngle, positioningMoveMode);

      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot Tilt Eucentric." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Forwards without the try/catch wrapper, so exceptions propagate unlogged.
    /// </summary>
    [Obsolete("Use BeamTravel.StageIsUnderWhichBeam")]
    public BeamType StageIsUnderWhichBeam()
    {
      return this.beamIndependentPositioning.BeamTravel.StageIsUnderWhichBeam();
    }

    /// <summary>
    /// Forwards without the try/catch wrapper; no StageMoveCompleted is raised.
    /// </summary>
    [Obsolete("Use BeamTravel.MoveStageToUnderBeam")]
    public void MoveStageToUnderBeam(BeamType beam)
    {
      this.beamIndependentPositioning.BeamTravel.MoveStageToUnderBeam(beam);
    }
    public IBeamTravel BeamTravel
    {
      get { return this.beamIndependentPositioning.BeamTravel; }
    }

    public ISightPositioning SightPositioning
    {
      get { return this.beamIndependentPositioning.SightPositioning; }
    }

    /// <summary>
    /// Passes bt to whichever backend is chosen and leaves PositioningBeam untouched, so no save
    /// and restore is needed.
    /// </summary>
    public Position GetPositionForSpecifiedBeam(BeamType bt, PositioningCoordinateSystem cs)
    {
      try
      {
        if (this.UseCompustagePositioning)
        {
          return compustagePositioning.GetCurrentPosition(cs, bt);
        }

        return this.beamIndependentPositioning.GetPosition(bt, cs);
      }
      catch (SALPositioningException exception)
      {
        SalLogger.LogException(exception);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot get stage position." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Wraps the backend's numeric stage current value in a Current quantity.
    /// </summary>
    public Current StageCurrent
    {
      get
      {
        try
        {
          return new Current(this.beamIndependentPositioning.GetStageCurrent());
        }
        catch (SALPositioningException exception)
        {
          SalLogger.LogException(exception);
          throw;
        }
        catch (COMException exception)
        {
          SALPositioningException salException = new SALPositioningException("Cannot get stage current." + exception.Message, exception);
          SalLogger.LogException(salException);
          throw salException;
        }
      }
    }

    public void ResetBeamShift(bool compensate)
    {
      try
      {
        this.beamIndependentPositioning.ResetBeamShift(compensate);
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot reset beamshift." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    public IPositioningOptions PositioningOptions
    {
      get
      {
        return this.positioningOptions;
      }
    }

    public IFlipStagePositioning FlipStagePositioning
    {
      get
      {
        return this.flipStagePositioning;
      }
    }

    public INotchOrientationReference NotchOrientationReference
    {
      get
      {
        return this.notchOrientationReference;
      }
    }

    /// <summary>
    /// Adds the notch orientation reference to the stage rotation R, using 0 degrees when the
    /// reference is unavailable, and normalizes the sum to degrees. Example: R = 350 and reference
    /// = 30 give 380, which becomes 20. It reads only the beam-independent backend and has no
    /// exception wrapper.
    /// </summary>
    public Rendario.Common.Quantities.Angle SampleOrientation
    {
      get
      {
        Angle currentOrientationAngle = this.beamIndependentPositioning.GetPosition(PositioningCoordinateSystem.StageOrientationRotationAngle).R;

        Angle notchOrientationReferenceAngle;
        if (this.NotchOrientationReference.IsAvailable)
        {
          notchOrientationReferenceAngle = this.NotchOrientationReference.ActualValue;
        }
        else
        {
          notchOrientationReferenceAngle = new Angle(0, Rendario.Common.Quantities.AngleUnit.Degree);
        }

        Angle sampleOrientationAngle = currentOrientationAngle + notchOrientationReferenceAngle;
        return new Angle(NormalizeAngle(sampleOrientationAngle.GetValue(AngleUnit.Degree)), AngleUnit.Degree);
      }
    }

    [Obsolete]
    public IQuarterWafer QuarterWafer { get; private set; }
    
    public IPartialWafer2 PartialWafer { get; private set; }

    /// <summary>
    /// C# % keeps the sign of the dividend, so negative results need 360 added. Example: -30 stays
    /// -30 after % and becomes 330; 720 becomes 0.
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
    
    #endregion

    

    /// <summary>
    /// Asks only the beam-independent backend; there is no logging wrapper.
    /// </summary>
    public bool IsCoordinateSystemSupported(PositioningCoordinateSystem cs)
    {
      return this.beamIndependentPositioning.IsCoordinateSystemSupported(cs);
    }

    /// <summary>
    /// Same save, set and restore pattern as the beam-specific Move overloads.
    /// </summary>
    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, BeamType beamType)
    {
      //Backup
      BeamType savedBeam = this.PositioningBeam;
      try
      {
        this.PositioningBeam = beamType;
        this.RotateCompucentric(rotationAngle, positioningMoveMode);
      }
      finally
      {
        //Restore
        this.PositioningBeam = savedBeam;
      }
    }

    /// <summary>
    /// Runs from the constructor; calling it again replaces every component, and StageMoved
    /// handlers stay on the replaced beam-independent positioner. Compustage, positioning options
    /// and both wafer helpers receive this group while it is still being constructed, and
    /// beamIndependentPositioning is created first.
    /// </summary>
    public void InitializePositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
    {
      this.beamIndependentPositioning = new BeamIndependentPositioning(sessionInfo, PositioningObjectModelName, configuration.PositioningSettings);
      this.flipStagePositioning = SalLogger.Create<FlipStagePositioning, IFlipStagePositioning>(sessionInfo, PositioningObjectModelName);
      this.compustage = SalLogger.Create<Compustage, ICompustagePositioning>(sessionInfo, this);
      this.compustagePositioning = new CompustagePositioning(sessionInfo, CompustageObjectModelName);

      this.activeStage = new ActiveStage(sessionInfo, ActiveStageObjectModelName);

      this.positioningOptions = SalLogger.Create<PositioningOptions, IPositioningOptions>(this);
      this.notchOrientationReference = SalLogger.Create<NotchOrientationReference, INotchOrientationReference>(sessionInfo, NotchOrientationReferenceObjectModelName);
      this.PartialWafer = SalLogger.Create<PartialWafer, IPartialWafer2>(sessionInfo, this);
      this.QuarterWafer = SalLogger.Create<QuarterWafer, IQuarterWafer>(sessionInfo, this);
    }

    /// <summary>
    /// A view type without a case leaves UnknownBeamType, which the next overload turns into
    /// ElectronBeam.
    /// </summary>
    public void Move(StageNavigationViewType navigationType, MoveSettings moveSettings)
    {
      BeamType beamType = BeamType.UnknownBeamType;
      switch(navigationType)
      {
        case StageNavigationViewType.Electron: beamType = BeamType.ElectronBeam; break;
        case StageNavigationViewType.Ion: beamType = BeamType.IonBeam; break;
        case StageNavigationViewType.Optical: beamType = BeamType.OpticalNavigationCamera; break;
        case StageNavigationViewType.AutoUserOrOptical:
        case StageNavigationViewType.Auto: beamType = BeamType.UserNavigationCamera; break;
      }

      Move(beamType, moveSettings);
    }

    /// <summary>
    /// The compustage branch always moves relative to the electron beam, raises the event and
    /// returns early. The finally block still restores the beam, which that branch never changed.
    /// The beam-independent branch sets the beam and also passes the cap probe and ZY link flags
    /// from moveSettings. The final catch rethrows any other exception unchanged and unlogged.
    /// </summary>
    public void Move(BeamType beamType, MoveSettings moveSettings)
    {
      BeamType savedBeam = this.PositioningBeam;
      try
      {
        if (beamType == BeamType.UnknownBeamType)
        {
          beamType = BeamType.ElectronBeam;
        }

        if (this.UseCompustagePositioning)
        {
          this.compustagePositioning.MoveToPosition(moveSettings.Position,
            moveSettings.PositioningMoveMode,
            moveSettings.PositioningCoordinateSystem,
            BeamType.ElectronBeam);

          if (this.StageMoveCompleted != null)
          {
            StageMoveCompleted(null, EventArgs.Empty);
          }
          return;
        }

        this.PositioningBeam = beamType;

        this.beamIndependentPositioning.MoveToPosition(
          moveSettings.Position,
          moveSettings.PositioningMoveMode,
          PositioningRangeAdjustmentMode.EnableMovingOutsideRangeThreshold,
          Position.Empty,
          PositioningSettlingTimeUsageMode.RequestedPosition,
          moveSettings.PositioningCoordinateSystem,
          moveSettings.PositionMoveWithCapprobe,
          moveSettings.UseZYLink);

        if (this.StageMoveCompleted != null)
        {
          StageMoveCompleted(null, EventArgs.Empty);
        }
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot move stage. " + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        //Restore
        this.PositioningBeam = savedBeam;
      }
    }

    /// <summary>
    /// The compustage backend is not consulted; rotation always goes through the beam-independent
    /// positioner.
    /// </summary>
    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode)
    {
      try
      {
        this.beamIndependentPositioning.RotateCompucentric(rotationAngle, positioningMoveMode);
      }
      catch (SALPositioningException e)
      {
        SalLogger.LogException(e);
        throw;
      }
      catch (COMException exception)
      {
        SALPositioningException salException = new SALPositioningException("Cannot Rotate Compucentric." + exception.Message, exception);
        SalLogger.LogException(salException);
        throw salException;
      }
    }

    /// <summary>
    /// Uses the same view type to beam mapping as Move, with ElectronBeam for view types that have
    /// no case, then delegates to the beam overload.
    /// </summary>
    public void RotateCompucentric(Angle rotationAngle, PositioningMoveMode positioningMoveMode, StageNavigationViewType viewType)
    {
      var beamType = BeamType.ElectronBeam;
      switch (viewType)
      {
        case StageNavigationViewType.Electron:
          beamType = BeamType.ElectronBeam;
          break;
        case StageNavigationViewType.Ion:
          beamType = BeamType.IonBeam;
          break;
        case StageNavigationViewType.Optical:
          beamType = BeamType.OpticalNavigationCamera;
          break;
        case StageNavigationViewType.AutoUserOrOptical:
        case StageNavigationViewType.Auto:
          beamType = BeamType.UserNavigationCamera;
          break;
      }
      RotateCompucentric(rotationAngle, positioningMoveMode, beamType);
    }

    /// <summary>
    /// Only logs a warning; no motion takes place.
    /// </summary>
    public void GoToCoincidenceFromEucentric(BeamType beamType)
    {
      SalLogger.LogWarning("GoToCoincidenceFromEucentric feature is not available on tools without OMBulkStage.");
    }

    /// <summary>
    /// Ignores both arguments and returns the raw stage limits after logging a warning.
    /// </summary>
    public Limits<Position> GetLimitsForPosition(Position position, PositioningCoordinateSystem coordinateSystem)
    {
      SalLogger.LogWarning("Getting region restrictions is not supported on tools without OMBulkStage. Returning RawStagePositionLimits.");
      return this.RawStagePositionLimits;
    }

    /// <summary>
    /// Assigned in the constructor after InitializePositioningFunctionGroup.
    /// </summary>
    public IToolHolderID Holders { get; private set; }


    /// <summary>
    /// This group never supports bulk stage navigation.
    /// </summary>
    public bool IsBulkStageNavigationAvailable
    {
      get
      {
        return false;
      }
    }
  }
  #region PositioningFunctionGroup
  /// <summary>
  /// Positioning functions for positioning control.
  /// </summary>
  public class PositioningFunctionGroup : PositioningFunctionGroupBase, IHeightProbe
  {
    #region fields

    #region interface
    /// <summary>
    /// Created in the derived constructor, so it is still null while the base constructor runs.
    /// </summary>
    private ICapProbePositioning capProbePositioning;
    #endregion
    #endregion

    #region constructors
    public PositioningFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
      : base(configuration, sessionInfo)
    {
      // Receives this group, which by now has all of its base sub-components.
      this.capProbePositioning = SalLogger.Create<CapProbePositioning, ICapProbePositioning>(sessionInfo, PositioningObjectModelName, this);
    }
    #endregion

    #region properties

    public ICapProbePositioning CapProbe
    {
      get
      {
        return this.capProbePositioning;
      }
    }

    #endregion

  }
  #endregion
}
