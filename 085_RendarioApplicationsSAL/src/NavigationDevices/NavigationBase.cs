namespace Rendario.Applications.SAL.NavigationDevices
{
   using System;

   using Rendario.Applications.SAL.Infrastructure;


   using CoordinateMask = Rendario.XT.Instrument.gen.CoordinateMask;
   using CoordinateSystemType = Rendario.XT.Instrument.gen.CoordinateSystemType;
   using NavigationViewType = Rendario.XT.Instrument.gen.NavigationViewType;


   using IMoveStrategy = Rendario.XT.Instrument.gen.IMoveStrategy;
   using INavigationRestrictions = Rendario.XT.Instrument.gen.INavigationRestrictions;

   /// <summary>
   /// Base for <see cref="INavigation"/> implementation
   /// </summary>
   /// <seealso cref="ObjectModelObject" />
   /// <seealso cref="INavigation" />
   internal abstract class NavigationBase : ObjectModelObject, INavigation
   {
      /// <summary>
      /// The object model object.
      /// </summary>
      protected XT.Instrument.gen.Navigation OMNavigation;

      /// <summary>
      /// The OM navigation restrictions.
      /// </summary>
      protected INavigationRestrictions OMNavigationRestrictions;

      /// <summary>
      /// Occurs when the stage has been moved
      /// </summary>
      public event EventHandler Moved;

      /// <summary>
      /// Occurs when the stage move has been completed
      /// </summary>
      public event EventHandler MoveCompleted;

      /// <summary>
      /// Gets type of the device
      /// </summary>
      public abstract NavigationDevice Type
      { 
         get;
      }

      /// <summary>
      /// Gets the mask of axes, which are available for this device
      /// </summary>
      public StageAxisMask SupportedAxes
      {
         // Read from the device on every call, so the result follows the current hardware state.
         get { return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMNavigation.SupportedAxes); }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="NavigationBase" /> class.
      /// </summary>
      /// <param name="sessionInfo">SAL session information (logged in user, etc.)</param>
      /// <param name="objectName">Name of the object model object (in concrete implementation it is the name  of navigation object model
      /// object in SEM resources)</param>
      protected NavigationBase(ISessionInformation sessionInfo, string objectName)
         :base(sessionInfo, objectName)
      {
         // The derived classes' constructors rely on these objects being set first, because the
         // base constructor runs before theirs.
         OMNavigation = GetOMObject<XT.Instrument.gen.Navigation>();
         OMNavigationRestrictions = GetOMObject<INavigationRestrictions>();
         // A device missing on this system has no navigation object to listen to.
         if (OMNavigation != null)
         {
            OMNavigation.CurrentPositionChanged += OnCurrentPositionChanged;
         }
      }

      /// <summary>
      /// Converts the coordinate to another navigation system.
      /// </summary>
      /// <param name="sourcePosition">Source position.</param>
      /// <param name="targetSystem">Target navigation system.</param>
      /// <returns>
      /// Position converted to the target system.
      /// </returns>
      public Position ConvertCoordinate(NavigationPosition sourcePosition, NavigationSystem targetSystem)
      {
         // Source and target can differ in both coordinate system and view type.
         var coordinates = ConvertCoordinate(
            NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(sourcePosition.System.CoordinateSystem), 
            NavigationTypeConversionsHelper.SALViewTypeToXTViewType(sourcePosition.System.ViewType),
            NavigationTypeConversionsHelper.PositionToCoordinates(sourcePosition.Position), 
            NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(targetSystem.CoordinateSystem),
            NavigationTypeConversionsHelper.SALViewTypeToXTViewType(targetSystem.ViewType));
         // The result keeps only the axes that were present in the source position.
         CoordinateMask mask = NavigationTypeConversionsHelper.PositionToCoordinateMask(sourcePosition.Position);
         return NavigationTypeConversionsHelper.CoordinatesToPosition(coordinates, mask);
      }

      /// <summary>
      /// Gets the limits of the stage matching current stage state (position, calibration, microscope settings, etc.)
      /// </summary>
      /// <param name="coordinateSystem">Coordinate system of the returned positions</param>
      /// <returns>
      /// Limits as evaluated from the stage state, a calibration, etc.
      /// Note that positional axes present in the limits do not depend on <see cref="INavigation.SupportedAxes" /> value.
      /// </returns>
      public Limits<Position> GetActualLimits(PositioningCoordinateSystem coordinateSystem)
      {
         // The device returns limits in its own system, and they are converted to the requested
         // one afterwards.
         var actualRange = OMNavigationRestrictions.GetLimitsForCurrentPosition();
         return AllowedPositionRangeToPositionLimits(actualRange, NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem));
      }

      /// <summary>
      /// Gets the limits of the stage matching criteria as given by the navigation strategy.
      /// </summary>
      /// <param name="position">The position.</param>
      /// <returns>
      /// Limits as evaluated from the navigation parameters
      /// Note that positional axes present in the limits do not depend on <see cref="INavigation.SupportedAxes" /> value.
      /// </returns>
      public Limits<Position> GetLimitsForPosition(NavigationPosition position)
      {
         CoordinateSystemType omCoordinates = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(position.System.CoordinateSystem);
         XT.Instrument.gen.StagePosition omPosition = new XT.Instrument.gen.StagePosition
         {
            Position = NavigationTypeConversionsHelper.PositionToCoordinates(position.Position), 
            forView = NavigationTypeConversionsHelper.SALViewTypeToXTViewType(position.System.ViewType),
            System = omCoordinates,
         };
         // The limits come back in the system of the given position, not a fixed one.
         var range = OMNavigationRestrictions.GetLimitsForPosition(omPosition);
         return AllowedPositionRangeToPositionLimits(range, omCoordinates);
      }

      /// <summary>
      /// Gets current stage position in the specified system.
      /// </summary>
      /// <param name="system">Navigation system to use</param>
      /// <returns>
      /// Current position
      /// </returns>
      public Position GetPosition(NavigationSystem system)
      {
         var coords = OMNavigation.GetCurrentPosition(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(system.ViewType),
            NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(system.CoordinateSystem));
         var supportedAxes = OMNavigation.SupportedAxes;

         // Auto calibration interface loses axis information
         if (this.Type == NavigationDevice.BulkStage)
         {
             // When the reported axes contain Tilt but not Height, the axes are rebuilt as Height
             // plus any lateral, projected Z and rotation axes; Tilt is dropped.
             if (supportedAxes.HasFlag(CoordinateMask.Tilt) && !supportedAxes.HasFlag(CoordinateMask.Height))
             {
                 CoordinateMask newMask = CoordinateMask.Height;
                 if (supportedAxes.HasFlag(CoordinateMask.LateralX))
                 {
                     newMask |= CoordinateMask.LateralX;
                 }
                 if (supportedAxes.HasFlag(CoordinateMask.LateralY))
                 {
                     newMask |= CoordinateMask.LateralY;
                 }
                 if (supportedAxes.HasFlag(CoordinateMask.ProjectedZ))
                 {
                     newMask |= CoordinateMask.ProjectedZ;
                 }
                 if (supportedAxes.HasFlag(CoordinateMask.Rotation))
                 {
                     newMask |= CoordinateMask.Rotation;
                 }

                 supportedAxes = newMask;
             }
         }
         // Only the axes in the mask appear in the returned position.
         return NavigationTypeConversionsHelper.CoordinatesToPosition(coords,supportedAxes);
      }

      /// <summary>
      /// Moves stage to specified position
      /// </summary>
      /// <param name="position">Target position</param>
      /// <param name="parameters">Navigation parameters</param>
      /// <exception cref="SALException">
      /// Stage navigation error
      /// or
      /// Position is outside of stage limits
      /// or
      /// Position is outside of limits imposed by the strategy
      /// or
      /// Position is outside of contamination shield
      /// or
      /// Position is outside of electron beam image field
      /// </exception>
      public void Move(NavigationPosition position, NavigationStrategy parameters)
      {
         // The strategy is converted before the before-move hook runs, so an incompatible strategy
         // throws without the hook or the after-move hook being called.
         var moveStrategy = NavigationStrategyToMoveStrategy(parameters, position.System.ViewType);

         var moveParameters = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(position);
         // Once the before-move hook has been entered, the after-move hook runs even if the move
         // throws.
         try
         {
            BeforeMoveAction(parameters);
            OMNavigation.Move(ref moveParameters, moveStrategy); 
         }
         finally
         {
            AfterMoveAction();
         }

         // MoveCompleted is raised only when the move returns normally; it is skipped when the
         // move or either hook throws.
         if (MoveCompleted != null)
         {
            MoveCompleted(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Moves stage relatively from current position to specified offset
      /// </summary>
      /// <param name="offset">Position relative to the current position</param>
      /// <param name="parameters">Navigation parameters</param>
      /// <exception cref="SALException">
      /// Stage navigation error
      /// or
      /// Position is outside of stage limits
      /// or
      /// Position is outside of limits imposed by the strategy
      /// or
      /// Position is outside of contamination shield
      /// or
      /// Position is outside of electron beam image field
      /// </exception>
      public void MoveByOffset(NavigationPosition offset, NavigationStrategy parameters)
      {
         // As with Move, a conversion failure throws before either hook runs.
         var moveStrategy = NavigationStrategyToMoveStrategy(parameters, offset.System.ViewType);

         var moveParameters = NavigationTypeConversionsHelper.NavigationPositionToMoveParameters(offset);
         try
         {
            BeforeMoveAction(parameters);
            OMNavigation.MoveByOffset(ref moveParameters, moveStrategy); 
         }
         finally
         {
            AfterMoveAction();
         }

         // Raised only after a successful relative move.
         if (MoveCompleted != null)
         {
            MoveCompleted(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Do something before move action is executed
      /// </summary>
      /// <param name="parameters">Navigation parameters</param>
      protected virtual void BeforeMoveAction(NavigationStrategy parameters)
      {
      }

      /// <summary>
      /// Do something after move action is executed
      /// </summary>
      protected virtual void AfterMoveAction()
      {
      }

      /// <summary>
      /// Gets the default navigation strategy (common for all inherited devices).
      /// </summary>
      /// <param name="viewType">Microscope view type</param>
      /// <returns>
      /// Default navigation strategy.
      /// </returns>
      /// <exception cref="SALException">Requested type of view is not 
      /// supported because ... (i.e. stage has not SEM optimization in current
      /// compucentric orientation...)</exception>
      protected NavigationStrategy GetDefaultNavigationStrategyBase(StageNavigationViewType viewType)
      {
         var point = OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType)); 
         return this.MoveStrategyToNavigationStrategy(point);
      }

      /// <summary>
      /// Converts navigation strategy to corresponding move strategy.
      /// </summary>
      /// <param name="parameters">Navigation strategy to be converted</param>
      /// <param name="viewType">Beam view type used for the move</param>
      /// <returns>Move strategy corresponding to given parameters</returns>
      /// <exception cref="NotSupportedException">Incompatible navigation strategy</exception>
      protected virtual IMoveStrategy NavigationStrategyToMoveStrategy(NavigationStrategy parameters, StageNavigationViewType viewType)
      {
         // Starting from the device default keeps every option that the navigation strategy does
         // not set; a null strategy throws NullReferenceException here.
         var moveStrategy = OMNavigation.CreateDefaultMoveStrategy(NavigationTypeConversionsHelper.SALViewTypeToXTViewType(viewType));
         moveStrategy.BlankEBeamDuringMove = parameters.BlankEBeamDuringMove;
         moveStrategy.BlankIBeamDuringMove = parameters.BlankIBeamDuringMove;
         moveStrategy.CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift;
         moveStrategy.LimitsEvaluationStrategy = NavigationTypeConversionsHelper.SALLimitsStrategyToXTLimitsStrategy(parameters.LimitsEvaluationStrategy);
         moveStrategy.ResetBeamShiftToZero = parameters.ResetBeamShiftToZero;
         moveStrategy.RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters;
         moveStrategy.RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters;
         return moveStrategy;
      }

      /// <summary>
      /// Converts move strategy to corresponding navigation strategy.
      /// </summary>
      /// <param name="parameters">Move strategy to be converted</param>
      /// <returns>Navigation strategy corresponding to given parameters</returns>
      /// <exception cref="NotSupportedException">Incompatible navigation strategy</exception>
      protected virtual NavigationStrategy MoveStrategyToNavigationStrategy(IMoveStrategy parameters)
      {
         return new NavigationStrategy
         {
            BlankEBeamDuringMove = parameters.BlankEBeamDuringMove,
            BlankIBeamDuringMove = parameters.BlankIBeamDuringMove,
            CompensatePrecisionUsingBeamShift = parameters.CompensatePrecisionUsingBeamShift,
            LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(parameters.LimitsEvaluationStrategy),
            ResetBeamShiftToZero = parameters.ResetBeamShiftToZero,
            RestartEBeamImagingFilters = parameters.RestartEBeamImagingFilters,
            RestartIBeamImagingFilters = parameters.RestartIBeamImagingFilters
         };
      }

      /// <summary>
      /// Gets the position limits out of microscope limits (<see cref="XT.Instrument.gen.AllowedPositionRange"/>)
      /// </summary>
      /// <param name="range">Microscope position range</param>
      /// <param name="coordinateSystem">Target coordinate system</param>
      /// <returns>SAL position limits</returns>
      protected Limits<Position> AllowedPositionRangeToPositionLimits(XT.Instrument.gen.AllowedPositionRange range, CoordinateSystemType coordinateSystem)
      {
         // The range's own view type is used on both sides, so only the coordinate system changes.
         var maxCoord = this.ConvertCoordinate(range.coordinateSystem, range.forView, range.maximum.boundaries, coordinateSystem, range.forView); 
         var minCoord = this.ConvertCoordinate(range.coordinateSystem, range.forView, range.minimum.boundaries, coordinateSystem, range.forView); 

         // Each bound keeps only its own limited axes, so minimum and maximum can hold different
         // axes.
         return new Limits<Position>(NavigationTypeConversionsHelper.CoordinatesToPosition(minCoord, range.minimum.limitedAxes), NavigationTypeConversionsHelper.CoordinatesToPosition(maxCoord, range.maximum.limitedAxes));
      }

      #region Private methods
      /// <summary>
      /// Using the OM object to convert a stage position
      /// </summary>
      /// <param name="fromCoordinate">From coordinate system.</param>
      /// <param name="fromViewType">Type of from view.</param>
      /// <param name="fromPosition">From position.</param>
      /// <param name="toCoordinate">To coordinate system.</param>
      /// <param name="toViewType">Type of to view.</param>
      /// <returns>Converted microscope coordinates</returns>
      protected Rendario.XT.Instrument.gen.Coordinates ConvertCoordinate(CoordinateSystemType fromCoordinate, NavigationViewType fromViewType, XT.Instrument.gen.Coordinates fromPosition,
          CoordinateSystemType toCoordinate, NavigationViewType toViewType)
      {
         Rendario.XT.Instrument.gen.ConvertPositionParameters om_params = new XT.Instrument.gen.ConvertPositionParameters() {
            fromPosition = fromPosition,
            fromCoordinates = fromCoordinate,
            fromView = fromViewType,
            toCoordinates = toCoordinate,
            toView = toViewType
         };
         // The parameters are passed by reference as the device interface requires.
         return this.OMNavigation.ConvertPositionToCoordinates(ref om_params);
      }

      /// <summary>
      /// Handler for current position changed event
      /// </summary>
      /// <param name="viewType">New current position's view type</param>
      /// <param name="coordinateSystem">New current position's coordinate system</param>
      private void OnCurrentPositionChanged(NavigationViewType viewType, CoordinateSystemType coordinateSystem)
      {
         if (Moved != null)
         {
            Moved(this, EventArgs.Empty);
         }
      }

      #endregion

      public bool IsCoordinateSystemAvailable(PositioningCoordinateSystem coordinateSystem)
      {
         try
         {
            var xtCoordSys = NavigationTypeConversionsHelper.SALCoordinateSystemToXTCoordinateSystem(coordinateSystem);
            // A coordinate system that cannot be converted counts as unavailable instead of
            // throwing.
            return Array.Exists(OMNavigation.SupportedCoordinateSystems, x => x == xtCoordSys);
         }
         catch (NotSupportedException)
         {
            return false;
         }
      }
   }
}
