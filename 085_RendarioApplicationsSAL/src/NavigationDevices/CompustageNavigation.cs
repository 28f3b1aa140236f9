namespace Rendario.Applications.SAL.NavigationDevices
{
   using System;

   using Rendario.Applications.SAL.Infrastructure;

   using CoordinateMask = Rendario.XT.Instrument.gen.CoordinateMask;
   using ICompustageDevice = Rendario.XT.Instrument.gen.ICompustageDevice;
   using ICompustageMoveStrategy = Rendario.XT.Instrument.gen.ICompustageMoveStrategy;
   using IMoveStrategy = Rendario.XT.Instrument.gen.IMoveStrategy;
   using LinkingZtoWorkingDistanceState = Rendario.XT.Instrument.gen.LinkingZtoWorkingDistanceState;

   /// <summary>
   /// Compustage navigation device
   /// </summary>
   /// <seealso cref="NavigationBase" />
   /// <seealso cref="Rendario.Applications.SAL.ICompustageNavigation" />
   internal class CompustageNavigation : NavigationBase, ICompustageNavigation
   {
      /// <summary>
      /// The object model object of class Rendario.XT.Instrument.CompustageNavigation
      /// </summary>
      private readonly XT.Instrument.gen.ICompustageNavigation OMCompustageNavigation;


      /// <summary>
      /// The object model object of class Rendario.XT.Instrument.CompustageDevice
      /// </summary>
      private readonly ICompustageDevice OMCompustageDevice;

      /// <summary>
      /// Gets type of the device
      /// </summary>
      /// <seealso cref="INavigation.Type" />
      public override NavigationDevice Type
      {
         get { return NavigationDevice.Compustage; }
      }

      /// <summary>
      /// Gets a value indicating whether device's Z axis is linked to electron beam working distance
      /// </summary>
      /// <value><c>true</c> if the Z axis is linked to electron beam working distance; otherwise, <c>false</c>.</value>
      /// <seealso cref="ICompustageNavigation.IsLinked" />
      public bool IsLinked
      {
         get
         {
            // Any state other than Linked, including transitional ones, is reported as not linked.
            return OMCompustageNavigation.GetLinkingState() == LinkingZtoWorkingDistanceState.Linked;
         }
      }

      /// <summary>
      /// Creates the object model object of class Rendario.XT.Instrument.CompustageNavigation
      /// </summary>
      /// <param name="sessionInfo">SAL session information (logged in user, etc.)</param>
      /// <param name="navigationOMName">Instrument navigation OM object name</param>
      public CompustageNavigation(ISessionInformation sessionInfo, string navigationOMName)
         : base(sessionInfo, navigationOMName)
      {
         // The base constructor has already resolved the generic navigation objects, so these
         // compustage objects are added on top.
         OMCompustageNavigation = GetOMObject<XT.Instrument.gen.ICompustageNavigation>();
         OMCompustageDevice = GetOMObject<ICompustageDevice>();
      }

      /// <summary>
      /// Sets the stage axes which motion is locked (restricted)
      /// </summary>
      /// <param name="mask">Mask of axes to lock, <see cref="StageAxisMask.NoAxes" /> to unlock all axes</param>
      /// <seealso cref="ICompustageNavigation.SetLockAxes(StageAxisMask)" />
      public void SetLockAxes(StageAxisMask mask)
      {
         // Passing NoAxes converts to an empty mask, which unlocks every axis.
         CoordinateMask omMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
         OMCompustageDevice.SetLockedAxes(omMask);
      }

      /// <summary>
      /// Gets the stage axes which are currently locked
      /// </summary>
      /// <returns>Mask of axes which are locked</returns>
      public StageAxisMask GetLockAxes()
      {
         return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMCompustageDevice.GetLockedAxes());
      }

      /// <summary>
      /// Links Z axis to electron beam working distance
      /// </summary>
      /// <seealso cref="ICompustageNavigation.LinkZToElectronWorkingDistance()" />
      public void LinkZToElectronWorkingDistance()
      {
         OMCompustageNavigation.LinkZToWorkingDistance();
      }

      /// <summary>
      /// Converts navigation strategy to corresponding move strategy.
      /// </summary>
      /// <param name="parameters">Navigation strategy to be converted</param>
      /// <param name="viewType">Beam view type used for the move</param>
      /// <returns>Move strategy corresponding to given parameters</returns>
      /// <exception cref="NotSupportedException">Incompatible navigation strategy</exception>
      protected override IMoveStrategy NavigationStrategyToMoveStrategy(NavigationStrategy parameters, StageNavigationViewType viewType)
      {
         CompustageNavigationStrategy compustageNavigationStrategy = parameters as CompustageNavigationStrategy;
         if (compustageNavigationStrategy != null)
         {
            // The base call creates the device default strategy and fills in the common fields,
            // and the cast relies on this device's default being a compustage strategy.
            ICompustageMoveStrategy compustageMoveStrategy = (ICompustageMoveStrategy)base.NavigationStrategyToMoveStrategy(parameters, viewType);
            compustageMoveStrategy.CompucentricRotationWithAxisA = compustageNavigationStrategy.CompucentricAlphaTilt;
            compustageMoveStrategy.CompucentricRotationWithAxisB = compustageNavigationStrategy.CompucentricBetaTilt;
            compustageMoveStrategy.AdjustWorkingDistanceWithZMoves = compustageNavigationStrategy.AdjustElectronWorkingDistanceWithZMoves;
            compustageMoveStrategy.CompensatePrecisionUsingBacklashMoves = compustageNavigationStrategy.CompensatePrecisionUsingBacklashMoves;
            compustageMoveStrategy.UseZYLink = compustageNavigationStrategy.UseZYLink;
            compustageMoveStrategy.CompensateSampleTiltDuringZMoves = compustageNavigationStrategy.CompensateSampleTiltDuringZMoves;
            // All compustage-specific options override the device defaults.
            return compustageMoveStrategy;
         }

         // A plain navigation strategy is accepted, and the compustage options then keep the
         // device defaults.
         if (parameters != null)
         {
            // Try generic navigation strategy if support it at least
            return base.NavigationStrategyToMoveStrategy(parameters, viewType);
         }

         // Reached only for a null strategy.
         throw new NotSupportedException("Compustage navigation requires compustage navigation strategy");
      }

      /// <summary>
      /// Converts move strategy to corresponding navigation strategy.
      /// </summary>
      /// <param name="parameters">Move strategy to be converted</param>
      /// <returns>Navigation strategy corresponding to given parameters</returns>
      /// <exception cref="NotSupportedException">Incompatible navigation strategy</exception>
      protected override NavigationStrategy MoveStrategyToNavigationStrategy(IMoveStrategy parameters)
      {
         var compustageMoveStrategy = parameters as ICompustageMoveStrategy;
         if (compustageMoveStrategy != null)
         {
            // The common fields are copied here too, because this object replaces what the base
            // conversion would return.
            return new CompustageNavigationStrategy
            {
               BlankEBeamDuringMove = compustageMoveStrategy.BlankEBeamDuringMove,
               BlankIBeamDuringMove = compustageMoveStrategy.BlankIBeamDuringMove,
               CompensatePrecisionUsingBeamShift = compustageMoveStrategy.CompensatePrecisionUsingBeamShift,
               LimitsEvaluationStrategy = NavigationTypeConversionsHelper.XTLimitsStrategyToSALLimitsStrategy(compustageMoveStrategy.LimitsEvaluationStrategy),
               ResetBeamShiftToZero = compustageMoveStrategy.ResetBeamShiftToZero,
               RestartEBeamImagingFilters = compustageMoveStrategy.RestartEBeamImagingFilters,
               RestartIBeamImagingFilters = compustageMoveStrategy.RestartIBeamImagingFilters,
               CompucentricAlphaTilt = compustageMoveStrategy.CompucentricRotationWithAxisA,
               CompucentricBetaTilt = compustageMoveStrategy.CompucentricRotationWithAxisB,
               AdjustElectronWorkingDistanceWithZMoves = compustageMoveStrategy.AdjustWorkingDistanceWithZMoves,
               CompensatePrecisionUsingBacklashMoves = compustageMoveStrategy.CompensatePrecisionUsingBacklashMoves,
               UseZYLink = compustageMoveStrategy.UseZYLink,
               CompensateSampleTiltDuringZMoves = compustageMoveStrategy.CompensateSampleTiltDuringZMoves
            };
         }

         // A non-compustage move strategy loses any compustage-specific settings in the
         // conversion.
         if (parameters != null)
         {
            // Use generic solution, may not be exact but better than nothing
            return base.MoveStrategyToNavigationStrategy(parameters);
         }

         throw new NotSupportedException("Compustage navigation requires compustage move strategy");
      }

      /// <summary>
      /// Gets the default navigation strategy for this device as given by the microscope configuration.
      /// </summary>
      /// <param name="viewType">The view type.</param>
      /// <returns>Default navigation strategy</returns>
      /// <exception cref="SALException">Requested type of view is not 
      /// supported because ... (i.e. stage has not SEM optimization in current
      /// compucentric orientation...)</exception>
      /// <seealso cref="ICompustageNavigation.GetDefaultNavigationStrategy" />
      public CompustageNavigationStrategy GetDefaultNavigationStrategy(StageNavigationViewType viewType)
      {
         // The cast holds only while the device default move strategy is a compustage one;
         // otherwise the base conversion returns a plain NavigationStrategy and this throws
         // InvalidCastException.
         return (CompustageNavigationStrategy)GetDefaultNavigationStrategyBase(viewType);
      }

      /// <summary>
      /// Stops the currently running stage move
      /// </summary>
      /// <seealso cref="ICompustageNavigation.Stop()" />
      public void Stop()
      {
         OMCompustageDevice.Stop();
      }

      /// <summary>
      /// Gets the stage axes which are homed.
      /// Only axes for which there are homing functions make use of the physical home position.
      /// </summary>
      /// <returns>Mask of axes which are homed</returns>
      public StageAxisMask GetHomedAxes()
      {
         return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMCompustageDevice.GetHomedAxes());
      }

      /// <summary>
      /// Gets the stage axes for which the hardware returns a home status.
      /// Some stages do not have limit switches, thus no home sensor, so these axes cannot
      /// return a home status.
      /// </summary>
      /// <returns>Mask of homeable axes</returns>
      public StageAxisMask GetHomeableAxes()
      {
         return NavigationTypeConversionsHelper.XTCoordinateMaskToSALAxesMask(OMCompustageDevice.GetHomeableAxes());
      }

      /// <summary>
      /// Home the given axes
      /// </summary>
      /// <param name="mask">Mask of axes to home</param>
      public void HomeAxes(StageAxisMask mask)
      {
         CoordinateMask coordinateMask = NavigationTypeConversionsHelper.SALAxesMaskToXTCoordinateMask(mask);
         // Axes not listed in the mask are left untouched.
         OMCompustageDevice.HomeAxes(coordinateMask);
      }
   }
}
