/*
 * Wraps the instrument object model's bulk stage for the SAL layer, translating SAL axis masks,
 * view types, coordinate systems and navigation strategies to their XT counterparts through
 * NavigationTypeConversionsHelper and back. The constructor resolves the navigation, restriction,
 * bulk stage navigation and device objects from the object model base class; every later call goes
 * through them. Moves convert the caller's BulkStageNavigationStrategy into a freshly created
 * default move strategy and switch off two global positioning options for the duration of the
 * move, restoring them afterwards. Limit queries return ranges from the restriction object
 * converted into the caller's coordinate system.
 */
namespace Rendario.Applications.SAL.NavigationDevices
{
  using Rendario.Applications.SAL.Infrastructure;
  using Rendario.Applications.SAL.Positioning;
  using Rendario.Applications.SAL.SpecimenExchange;
  using Rendario.XT.Instrument;
  using Rendario.XT.Instrument.gen;
  using System;

  /// <summary>
  /// Stage navigation backed by object model objects looked up by type under the name passed to the
  /// base constructor.
  /// </summary>
  internal class BulkStageNavigation : ObjectModelObject, IBulkStageNavigation
  {
    #region Fields

    /// <summary>
    /// Main object model navigation object: positions, supported axes and coordinate systems,
    /// coordinate conversion, default strategies and moves.
    /// </summary>
    private readonly Navigation OMNavigation;
    private readonly INavigationRestrictions OMNavigationRestrictions;
    private readonly Rendario.XT.Instrument.gen.IBulkStageNavigation OMBulkStageNavigation;
    /// <summary>
    /// Direct device access for locking, homing and stopping axes.
    /// </summary>
    private readonly IBulkStageDevice OMBulkStageDevice;

    /// <summary>
    /// Unlinking Z from working distance goes through this electron beam positioning object, not
    /// through the bulk stage navigation object.
    /// </summary>
    private readonly OMObjectElectronBeamPositioning ebeamPositioning;

    /// <summary>
    /// Global positioning option; Move and MoveByOffset force it to false while they run and then
    /// restore it.
    /// </summary>
    private readonly ObjectModelParameterBoolean posEucentricTiltZ;
    private readonly ObjectModelParameterBoolean posStageUsePretiltedHolderCorrection;

    /// <summary>
    /// Supplies the active sample when a strategy names no region.
    /// </summary>
    private readonly ToolSamples ToolSamples;

    #endregion

    private event EventHandler moved;
    public event EventHandler MoveCompleted;

    #region Properties

    public StageAxisMask SupportedAxes
    {
      get { return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMNavigation.SupportedAxes); }
    }

    public NavigationDevice Type
    {
      get { return NavigationDevice.Stage; }
    }

    public bool IsLinked
    {
      // True only for the LinkedZtoEucentricWD state; every other linking state reads as not
      // linked.
      get { return OMBulkStageNavigation.GetLinkingState() == LinkingZtoWorkingDistanceState.LinkedZtoEucentricWD; }
    }

    #endregion

    #region Constructor

    public BulkStageNavigation(ISessionInformation sessionInfo, string navigationOMName, ToolSamples toolSamples)
        : base(sessionInfo, navigationOMName)
    {
      // The four lookups need the base object to be bound to navigationOMName, so they stay after
      // the base constructor call.
      OMNavigation = GetOMObject<Navigation>();
      OMNavigationRestrictions = GetOMObject<INavigationRestrictions>();
      OMBulkStageNavigation = GetOMObject<Rendario.XT.Instrument.gen.IBulkStageNavigation>();
      OMBulkStageDevice = GetOMObject<IBulkStageDevice>();

      ToolSamples = toolSamples;

      ebeamPositioning = new OMObjectElectronBeamPositioning(sessionInfo, "Instrument.Beams.ElectronBeam.Pos");

      posEucentricTiltZ = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Positioning.Options.PosEucentricTiltZ");
      posStageUsePretiltedHolderCorrection = new ObjectModelParameterBoolean(sessionInfo, "Instrument.Positioning.Options.PosStageUsePretiltedHolderCorrection");
    }

    #endregion

    #region Methods

    #region IBulkStageNavigation

    public void SetLockAxes(StageAxisMask mask)
    {
      CoordinateMask lockAxesMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
      OMBulkStageDevice.SetLockedAxes(lockAxesMask);
    }

    public StageAxisMask GetLockAxes()
    {
      CoordinateMask lockedAxesMask = OMBulkStageDevice.GetLockedAxes();
      return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(lockedAxesMask);
    }

    /// <summary>
    /// Reads the current position in the eucentric bulk stage system for the requested view, asks
    /// the object model how far that position is from eucentric, and moves to the coincidence point
    /// using that distance.
    /// </summary>
    public void GoToCoincidenceFromEucentric(StageNavigationViewType viewType)
    {
      NavigationViewType xtViewType = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType);
      CoordinateSystemType eucentricCoordinateSystem = CoordinateSystemType.EucentricBulkStageCoordinateSystem;

      Coordinates eucentricCoordinates = OMNavigation.GetCurrentPosition(xtViewType, eucentricCoordinateSystem);
      double eucentricDistance = OMBulkStageNavigation.GetEucentricDistance(eucentricCoordinates, eucentricCoordinateSystem, xtViewType);
      OMBulkStageNavigation.GoToCoincidencePoint(eucentricDistance);
    }

    public void LinkZToElectronWorkingDistance()
    {
      OMBulkStageNavigation.LinkZToWorkingDistance(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(StageNavigationViewType.ElectronView));
    }

    public void Unlink()
    {
      ebeamPositioning.UnlinkZPosToFreeWorkingDistance();
    }

    public void Stop()
    {
      OMBulkStageDevice.Stop();
    }
    #endregion

    #region INavigation

    #region Private

    /// <summary>
    /// Turns a SAL strategy into an object model move strategy by starting from the default
    /// strategy for the view and overwriting each option. Only BulkStageNavigationStrategy is
    /// accepted; any other type, or null, raises NotSupportedException.
    /// </summary>
    private IMoveStrategy NavigationStrategyToMoveStrategy(NavigationStrategy parameters, StageNavigationViewType viewType)
    {
      BulkStageNavigationStrategy parametersBulkStage = parameters as BulkStageNavigationStrategy;

      if (null != parametersBulkStage)
      {
        // Starting from the view's default means any option not copied below keeps the object
        // model's default value.
        var cm = (IBulkStageMoveStrategy)OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType));

        cm.BlankEBeamDuringMove = parametersBulkStage.BlankEBeamDuringMove;
        cm.BlankIBeamDuringMove = parametersBulkStage.BlankIBeamDuringMove;
        cm.CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift;
        cm.LimitsEvaluationStrategy = NavigationTypeConversionsHelper.SALLimitsStrategyToXTLimitsStrategy(parametersBulkStage.LimitsEvaluationStrategy);
        cm.ResetBeamShiftToZero = parametersBulkStage.ResetBeamShiftToZero;
        cm.RestartEBeamImagingFilters = parametersBulkStage.RestartEBeamImagingFilters;
        cm.RestartIBeamImagingFilters = parametersBulkStage.RestartIBeamImagingFilters;

        cm.CompucentricRotationWithAxisR = parametersBulkStage.CompucentricRotation;
        cm.CompucentricRotationWithAxisT = parametersBulkStage.CompucentricAlphaTilt;
        // An empty or null Region targets the sample currently active in ToolSamples; otherwise
        // the named region is used as given.
        cm.ToSample = string.IsNullOrEmpty(parametersBulkStage.Region) ? ToolSamples.ActiveSample : parametersBulkStage.Region;

        cm.LimitMoveLengthForInsertableDevices = parametersBulkStage.LimitMoveLengthForInsertableDevices;
        cm.AdjustWorkingDistanceWithZMoves = parametersBulkStage.AdjustElectronWorkingDistanceWithZMoves;
        cm.CompensatePrecisionUsingBacklashMoves = parametersBulkStage.CompensatePrecisionUsingBacklashMoves;
        cm.UseZYLink = parametersBulkStage.UseZYLink;
        cm.CompensateSampleTiltDuringZMoves = parametersBulkStage.CompensateSampleTiltDuringZMoves;

        return cm;
      }
      else
        throw new NotSupportedException("Bulk stage navigation requires bulk stage navigation strategy");
    }

    /// <summary>
    /// Reverse mapping from an object model move strategy to a new BulkStageNavigationStrategy;
    /// Region is copied as is, without the active sample fallback.
    /// </summary>
    private NavigationStrategy MoveStrategyToNavigationStrategy(IMoveStrategy parameters)
    {
      var parametersBulkStage = parameters as IBulkStageMoveStrategy;

      if (null != parametersBulkStage)
      {
        var cm = new BulkStageNavigationStrategy();
        cm.BlankEBeamDuringMove = parametersBulkStage.BlankEBeamDuringMove;
        cm.BlankIBeamDuringMove = parametersBulkStage.BlankIBeamDuringMove;
        cm.CompensatePrecisionUsingBeamShift = parametersBulkStage.CompensatePrecisionUsingBeamShift;
        cm.LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(parametersBulkStage.LimitsEvaluationStrategy);
        cm.ResetBeamShiftToZero = parametersBulkStage.ResetBeamShiftToZero;
        cm.RestartEBeamImagingFilters = parametersBulkStage.RestartEBeamImagingFilters;
        cm.RestartIBeamImagingFilters = parametersBulkStage.RestartIBeamImagingFilters;

        cm.CompucentricRotation = parametersBulkStage.CompucentricRotationWithAxisR;
        cm.CompucentricAlphaTilt = parametersBulkStage.CompucentricRotationWithAxisT;
        cm.Region = parametersBulkStage.ToSample;

        cm.LimitMoveLengthForInsertableDevices = parametersBulkStage.LimitMoveLengthForInsertableDevices;
        cm.AdjustElectronWorkingDistanceWithZMoves = parametersBulkStage.AdjustWorkingDistanceWithZMoves;
        cm.CompensatePrecisionUsingBacklashMoves = parametersBulkStage.CompensatePrecisionUsingBacklashMoves;
        cm.UseZYLink = parametersBulkStage.UseZYLink;
        cm.CompensateSampleTiltDuringZMoves = parametersBulkStage.CompensateSampleTiltDuringZMoves;

        return cm;
      }
      else
        throw new NotSupportedException("Bulk stage navigation requires bulk stage move strategy");
    }
    #endregion

    #region public

    public BulkStageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
    {
      // The cast holds because MoveStrategyToNavigationStrategy only ever returns a
      // BulkStageNavigationStrategy or throws.
      return (BulkStageNavigationStrategy)GetDefaultNavigationStrategyBase(viewType);
    }

    #endregion

    #endregion

    #endregion

    #region INavigation

    /// <summary>
    /// Converts the source position into the target system and view, keeping the source position's
    /// axis mask, so axes missing from the input stay missing in the result.
    /// </summary>
    public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
    {
      Coordinates convertedCoordinate = ConvertCoordinate(
          NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(sourcePosition.System.CoordinateSystem),
          NavigationTypeConversionsHelper.SALViewTypeToXTViewType(sourcePosition.System.ViewType),
          NavigationTypeConversionsHelper.PositionToCoordinates(sourcePosition.Position),
          NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(targetSystem.CoordinateSystem),
          NavigationTypeConversionsHelper.SALViewTypeToXTViewType(targetSystem.ViewType));

      CoordinateMask convertedCoordinateMask = NavigationTypeConversionsHelper.PositionToCoordinateMask(sourcePosition.Position);

      return NavigationTypeConversionsHelper.CoordinatesToPosition(convertedCoordinate, convertedCoordinateMask);
    }

    /// <summary>
    /// Limits around the current stage position, converted into the requested coordinate system.
    /// </summary>
    public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
    {
      AllowedPositionRange range = OMNavigationRestrictions.GetLimitsForCurrentPosition();
      return AllowedPositionRangeToPositionLimits(range, NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem));
    }

    public Limits<Position> GetLimitsForPosition(NavigationPosition position)
    {
      CoordinateSystemType coordinateSystem = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(position.System.CoordinateSystem);
      // Packs the position with its own view and system so the restriction object evaluates limits
      // for that exact point.
      StagePosition stagePos = new StagePosition()
      {
        Position = NavigationTypeConversionsHelper.PositionToCoordinates(position.Position),
        forView = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(position.System.ViewType),
        System = coordinateSystem,
      };

      AllowedPositionRange range = OMNavigationRestrictions.GetLimitsForPosition(stagePos);
      return AllowedPositionRangeToPositionLimits(range, coordinateSystem);
    }

    /// <summary>
    /// Reads the current position and reports it with the stage's supported axes. When R is
    /// supported but B is not, the mask is rebuilt as B plus whichever of X, Y, Z and T are
    /// supported, so R is dropped and B reported in its place. Example: supported X|Y|Z|T|R gives
    /// B|X|Y|Z|T; supported X|Y|R gives B|X|Y.
    /// </summary>
    public Position GetPosition(NavigationSystem system)
    {
      Coordinates position = OMNavigation.GetCurrentPosition(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(system.ViewType), NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(system.CoordinateSystem));
      CoordinateMask axesMask = OMNavigation.SupportedAxes;

      if (Type == NavigationDevice.Stage &&
        axesMask.HasFlag(CoordinateMask.R) && !axesMask.HasFlag(CoordinateMask.B))
      {
        CoordinateMask adjAxesMask = CoordinateMask.B;

        if (axesMask.HasFlag(CoordinateMask.X))
          adjAxesMask |= CoordinateMask.X;

        if (axesMask.HasFlag(CoordinateMask.Y))
          adjAxesMask |= CoordinateMask.Y;

        if (axesMask.HasFlag(CoordinateMask.Z))
          adjAxesMask |= CoordinateMask.Z;

        if (axesMask.HasFlag(CoordinateMask.T))
          adjAxesMask |= CoordinateMask.T;

        axesMask = adjAxesMask;
      }

      return NavigationTypeConversionsHelper.CoordinatesToPosition(position, axesMask);
    }

    /// <summary>
    /// Both option flags are saved and cleared before the strategy is converted, so that a
    /// NotSupportedException from the conversion still passes through the finally block and
    /// restores them. MoveCompleted fires only when the move returns normally; on an exception the
    /// flags are restored and the exception propagates without the event.
    /// </summary>
    public void Move(NavigationPosition position, NavigationStrategy parameters)
    {
      bool savedEucentricTiltZFlag = DisableGlobalPositioningFlag(posEucentricTiltZ);
      bool savedStageUsePretiltedHolderCorrectionFlag = DisableGlobalPositioningFlag(posStageUsePretiltedHolderCorrection);
      try
      {
        IMoveStrategy strategy = NavigationStrategyToMoveStrategy(parameters, position.System.ViewType);
        MoveParameters coordinates = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(position);
        OMNavigation.Move(ref coordinates, strategy);
      }
      finally
      {
        RestoreGlobalPositioningFlag(posEucentricTiltZ, savedEucentricTiltZFlag);
        RestoreGlobalPositioningFlag(posStageUsePretiltedHolderCorrection, savedStageUsePretiltedHolderCorrectionFlag);
      }
      if (MoveCompleted != null)
      {
        MoveCompleted(this, new EventArgs());
      }
    }

    /// <summary>
    /// Same flag handling and event rule as Move, but the position is sent as a relative offset.
    /// </summary>
    public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
    {
      bool savedEucentricTiltZFlag = DisableGlobalPositioningFlag(posEucentricTiltZ);
      bool savedStageUsePretiltedHolderCorrectionFlag = DisableGlobalPositioningFlag(posStageUsePretiltedHolderCorrection);
      try
      {
        IMoveStrategy strategy = NavigationStrategyToMoveStrategy(parameters, offset.System.ViewType);
        MoveParameters coordinates = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(offset);
        OMNavigation.MoveByOffset(ref coordinates, strategy);
      }
      finally
      {
        RestoreGlobalPositioningFlag(posEucentricTiltZ, savedEucentricTiltZFlag);
        RestoreGlobalPositioningFlag(posStageUsePretiltedHolderCorrection, savedStageUsePretiltedHolderCorrectionFlag);
      }
      if (MoveCompleted != null)
      {
        MoveCompleted(this, new EventArgs());
      }
    }

    #endregion

    #region IBulkStageNavigation

    private NavigationStrategy GetDefaultNavigationStrategyBase(StageNavigationViewType viewType)
    {
      IMoveStrategy defaultStrategy = OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType));
      return MoveStrategyToNavigationStrategy(defaultStrategy);
    }

    /// <summary>
    /// Converts both bounds from the range's own coordinate system into the requested one, keeping
    /// the range's view for both source and target. Each bound keeps its own limited-axes mask, so
    /// minimum and maximum can restrict different axes.
    /// </summary>
    private Limits<Position> AllowedPositionRangeToPositionLimits(AllowedPositionRange range, CoordinateSystemType coordinateSystem)
    {
      Coordinates convertMaximumToSALSystem = ConvertCoordinate(range.coordinateSystem, range.forView, range.maximum.boundaries, coordinateSystem, range.forView);
      Coordinates convertMinimumToSALSystem = ConvertCoordinate(range.coordinateSystem, range.forView, range.minimum.boundaries, coordinateSystem, range.forView);
      return new Limits<Position>(NavigationTypeConversionsHelper.CoordinatesToPosition(convertMinimumToSALSystem, range.minimum.limitedAxes),
          NavigationTypeConversionsHelper.CoordinatesToPosition(convertMaximumToSALSystem, range.maximum.limitedAxes));
    }

    /// <summary>
    /// Single helper for object model conversions; the parameter block is passed by reference as
    /// the object model call requires.
    /// </summary>
    private Coordinates ConvertCoordinate(CoordinateSystemType fromCoordinate, NavigationViewType fromViewType, Coordinates fromPosition, CoordinateSystemType toCoordinate, NavigationViewType toViewType)
    {
      ConvertPositionParameters ps = new ConvertPositionParameters()
      {
        fromPosition = fromPosition,
        fromCoordinates = fromCoordinate,
        fromView = fromViewType,
        toCoordinates = toCoordinate,
        toView = toViewType
      };
      return OMNavigation.ConvertPositionToCoordinates(ref ps);
    }

    /// <summary>
    /// Raises the private moved event with empty event arguments; the view type and coordinate
    /// system arguments are not passed on.
    /// </summary>
    private void OnCurrentPositionChanged(NavigationViewType viewType, CoordinateSystemType coordinateSystem)
    {
      if (moved != null)
      {
        moved(this, new EventArgs());
      }
    }

    #endregion

    /// <summary>
    /// Returns the flag's previous value and sets it to false. An unavailable flag is left
    /// untouched and reports false, which RestoreGlobalPositioningFlag then ignores because it
    /// checks availability again.
    /// </summary>
    private bool DisableGlobalPositioningFlag(ObjectModelParameterBoolean flag)
    {
      if (!flag.IsAvailable)
      {
        return false;
      }
      bool originalValue = flag.ActualValue;
      flag.ActualValue = false;
      return originalValue;
    }

    private void RestoreGlobalPositioningFlag(ObjectModelParameterBoolean flag, bool storedValue)
    {
      if (!flag.IsAvailable)
      {
        return;
      }
      flag.ActualValue = storedValue;
    }

    #region IBulkStageNavigation

    public StageAxisMask GetHomedAxes()
    {
      CoordinateMask homedAxesMask = OMBulkStageDevice.GetHomedAxes();
      return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(homedAxesMask);
    }

    public StageAxisMask GetHomeableAxes()
    {
      CoordinateMask homeableAxesMask = OMBulkStageDevice.GetHomeableAxes();
      return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(homeableAxesMask);
    }

    public void HomeAxes(StageAxisMask mask)
    {
      CoordinateMask axesMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
      OMBulkStageDevice.HomeAxes(axesMask);
    }

    /// <summary>
    /// A NotSupportedException from the conversion, for a SAL system with no object model
    /// counterpart, is reported as false rather than thrown. Otherwise the result is true only if
    /// the converted system appears in SupportedCoordinateSystems.
    /// </summary>
    public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
    {
      try
      {
        CoordinateSystemType xtCoordinateSystem = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem);
        return Array.Exists<CoordinateSystemType>(OMNavigation.SupportedCoordinateSystems, x => x == xtCoordinateSystem);
      }
      catch (NotSupportedException)
      {
        return false;
      }
    }

    #endregion
  }
}
