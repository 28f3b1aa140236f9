/*
 * Shows a tilt-pair position measurement run by an auto function, while subclasses decide how to
 * start it and how to read or store the result. The base class listens to the auto function's
 * events. It routes incoming images into a left (negative tilt), middle (positive tilt) and right
 * (cross-correlation) image model and feeds graph points into a graph model. It holds a current
 * and a new optimized position, each raising StateChanged when set. When a run starts, the
 * displays are cleared and the current position is copied into the auto function's task. Dispose
 * detaches every handler and clears the displays.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.AutoFunctions;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.OptimizedPosition;
using Applications.SciencesAppsShared.Calibrations.Datamodel;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition.Interfaces;
using Applications.SciencesAppsShared.HealthMonitoring.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Events;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Services;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Rendario;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Properties = Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.OptimizedPosition
{
    /// <summary>
    /// Generic implementation of the <see cref="IOptimizedPositionTask"/> interface.
    /// </summary>
    public abstract class OptimizedPositionTask<TImageFilterSettings> : IOptimizedPositionTask where TImageFilterSettings : ImageFiltersSettings
    {
        #region Fields

        /// <summary>
        /// Backs NewOptimizedPositionInMicroMeters, the candidate value that
        /// TemOptimizedPositionTask.ApplyOptimizedPositionConfigFile writes into the system
        /// configuration.
        /// </summary>
        private double newOptimizedPositionInMicroMeters;

        /// <summary>
        /// Backs CurrentOptimizedPositionInMicroMeters, which OptimizedPositionAutoFunction_Started
        /// copies into the auto function's task when a run begins.
        /// </summary>
        private double currentOptimizedPositionInMicroMeters;

        /// <summary>
        /// Used only to compute overlay data for the cross-correlation image in
        /// OptimizedPositionAutoFunction_ImageAvailable.
        /// </summary>
        private readonly ICrossCorrelationHelper crossCorrelationHelper;

        private readonly IInstrumentLockService instrumentLockService;

        #endregion

        #region Abstract methods

        /// <inheritdoc />
        public abstract double ReadOptimizedPositionFromConfigFile();

        /// <inheritdoc />
        public abstract void ApplyOptimizedPositionConfigFile();

        /// <inheritdoc />
        public abstract void Start();

        #endregion 

        #region Properties

        /// <inheritdoc />
        public IImageDataModel LeftImage { get; }

        /// <inheritdoc />
        public IImageDataModel MiddleImage { get; }

        /// <inheritdoc />
        public ICrossCorrelationImageDataModel RightImage { get; }

        /// <inheritdoc />
        public IGraphDataModel Graph { get; }

        /// <inheritdoc />
        public double NewOptimizedPositionInMicroMeters
        {
            get => newOptimizedPositionInMicroMeters;
            set
            {
                // StateChanged is raised on every assignment, even when the value is unchanged, so
                // listeners refresh after any write.
                newOptimizedPositionInMicroMeters = value;
                StateChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <inheritdoc />
        public double CurrentOptimizedPositionInMicroMeters
        {
            get => currentOptimizedPositionInMicroMeters;
            set
            {
                currentOptimizedPositionInMicroMeters = value;
                StateChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <inheritdoc />
        protected IOptimizedPositionAutoFunction OptimizedPositionAutoFunction { get; }

        /// <inheritdoc />
        protected IStatusUpdateService StatusUpdateService { get; }

        /// <inheritdoc />
        protected IProjectionModeSwitchRunner ProjectionModeSwitchRunner { get; }

        /// <inheritdoc />
        protected ISystemConfigurationParameters SystemConfigurationParameters { get; }
        /// <inheritdoc />

        protected IOptimizedPositionSettingsManager OptimizedPositionSettingsManager { get; }
        /// <inheritdoc />
        protected IHealthMonitorPreparationEvents HealthMonitorPreparationEvents { get; }

        #endregion
        
        /// <inheritdoc />
        public event EventHandler<double> UpdatedOptimizedPosition;

        /// <inheritdoc />
        public event EventHandler<bool> InstrumentLockStateChanged;

        /// <inheritdoc />
        public event EventHandler<EventArgs> StateChanged;

        #region ctor

        /// <inheritdoc />
        protected OptimizedPositionTask(IImageDataModelFactory imageDataModelFactory,
            ICrossCorrelationHelper crossCorrelationHelper,
            IOptimizedPositionAutoFunction optimizedPositionAutoFunction,
            IOptimizedPositionSettingsManager optimizedPositionSettingsManager,
            IStatusUpdateService statusUpdateService,
            IProjectionModeSwitchRunner projectionModeSwitchRunner,
            ISystemConfigurationParameters systemConfigurationParameters,
            IInstrumentLockService instrumentLockService,
            IHealthMonitorPreparationEvents healthMonitorPreparationEvents)
        {
            // The factory is needed only to build the image models below and is not kept; every
            // other dependency is stored and must be non-null.
            if (imageDataModelFactory == null)
            {
                throw new ArgumentNullException(nameof(imageDataModelFactory));
            }
            
            this.crossCorrelationHelper = crossCorrelationHelper ?? throw new ArgumentNullException(nameof(crossCorrelationHelper));
            OptimizedPositionAutoFunction = optimizedPositionAutoFunction ?? throw new ArgumentNullException(nameof(optimizedPositionAutoFunction));
            HealthMonitorPreparationEvents = healthMonitorPreparationEvents ?? throw new ArgumentNullException(nameof(healthMonitorPreparationEvents));
            StatusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            ProjectionModeSwitchRunner = projectionModeSwitchRunner ?? throw new ArgumentNullException(nameof(projectionModeSwitchRunner));
            SystemConfigurationParameters = systemConfigurationParameters ?? throw new ArgumentNullException(nameof(systemConfigurationParameters));
            this.instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            OptimizedPositionSettingsManager = optimizedPositionSettingsManager ?? throw new ArgumentNullException(nameof(optimizedPositionSettingsManager));

            // Handlers are attached once here and detached only by Dispose through
            // UnsubscribeFromEvents.
            SubscribeToEvents();

            // Left holds the negative-tilt image, middle the positive-tilt image and right the
            // cross-correlation result; these pairings match the routing in
            // OptimizedPositionAutoFunction_ImageAvailable.
            LeftImage = imageDataModelFactory.CreateImageDataModel();

            LeftImage.Label = Properties.Resources.ImageDataLabel_NegativeTilt;
            MiddleImage = imageDataModelFactory.CreateImageDataModel();
            MiddleImage.Label = Properties.Resources.ImageDataLabel_PositiveTilt;
            RightImage = imageDataModelFactory.CreateCrossCorrelationImageDataModel();
            RightImage.Label = Properties.Resources.ImageDataLabel_CrossCorrelation;
            // The cross-correlation image is displayed without automatic levels.
            RightImage.MainImage.AutoLevelsOption = AutoLevelsOption.None;
            Graph = new GraphDataModel
            {
                Label = Properties.Resources.OptimizedPositionTask_MeasurementGraph
            };
        }

        #endregion

        private void SubscribeToEvents()
        {
            if (OptimizedPositionAutoFunction != null)
            {
                OptimizedPositionAutoFunction.Started += OptimizedPositionAutoFunction_Started;
                OptimizedPositionAutoFunction.Stopped += OptimizedPositionAutoFunction_Stopped;
                OptimizedPositionAutoFunction.Completed += OptimizedPositionAutoFunction_Completed;
                OptimizedPositionAutoFunction.ImageAvailable += OptimizedPositionAutoFunction_ImageAvailable;
                OptimizedPositionAutoFunction.GraphUpdated += OptimizedPositionAutoFunction_OnGraphUpdated;
                OptimizedPositionAutoFunction.UpdateOptimizedPosition += OptimizedPositionAutoFunction_OptimizedPositionAvailable;
            }

            if (instrumentLockService != null)
            {
                instrumentLockService.LockStateChanged += InstrumentLockService_LockStateChanged;
            }
        }
        
        /// <summary>
        /// Mirrors SubscribeToEvents handler for handler. A handler added there must also be
        /// removed here, or the auto function or lock service keeps a reference to this task after
        /// Dispose.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (OptimizedPositionAutoFunction != null)
            {
                OptimizedPositionAutoFunction.Started -= OptimizedPositionAutoFunction_Started;
                OptimizedPositionAutoFunction.Stopped -= OptimizedPositionAutoFunction_Stopped;
                OptimizedPositionAutoFunction.Completed -= OptimizedPositionAutoFunction_Completed;
                OptimizedPositionAutoFunction.ImageAvailable -= OptimizedPositionAutoFunction_ImageAvailable;
                OptimizedPositionAutoFunction.GraphUpdated -= OptimizedPositionAutoFunction_OnGraphUpdated;
                OptimizedPositionAutoFunction.UpdateOptimizedPosition -= OptimizedPositionAutoFunction_OptimizedPositionAvailable;
            }

            if (instrumentLockService != null)
            {
                instrumentLockService.LockStateChanged -= InstrumentLockService_LockStateChanged;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Detaching comes first, so no further images or graph points reach the models through
            // these subscriptions after they are cleared.
            UnsubscribeFromEvents();
            ResetAllDisplayed();
        }
        
        /// <inheritdoc />
        public void Stop()
        {
            // Only requests the stop; StateChanged follows through the Stopped handler when the
            // auto function raises that event.
            OptimizedPositionAutoFunction.Stop();
        }

        /// <inheritdoc />
        public bool CanStart => !CanStop;

        /// <inheritdoc />
        public bool CanStop => OptimizedPositionAutoFunction.Task?.ExecutionStatus == TaskExecutionStatus.Running;
        
        private void OptimizedPositionAutoFunction_Started(object sender, EventArgs e)
        {
            // Clears the previous run's images and graph, then seeds the new run with the current
            // position. This relies on the auto function's Task being set when Started is raised.
            ResetAllDisplayed();
            OptimizedPositionAutoFunction.Task.OptimizedPosition = CurrentOptimizedPositionInMicroMeters;
            StateChanged?.Invoke(this, new EventArgs());
        }

        private void OptimizedPositionAutoFunction_Stopped(object sender, EventArgs e)
        {
            // Stopped and Completed only raise StateChanged; displayed images and the graph stay
            // until the next Started or Dispose clears them.
            StateChanged?.Invoke(this, new EventArgs());
        }

        private void OptimizedPositionAutoFunction_Completed(object sender, EventArgs e)
        {
            StateChanged?.Invoke(this, new EventArgs());
        }

        private void InstrumentLockService_LockStateChanged(object sender, EventArgs e)
        {
            if (sender is IInstrumentLockService instrumentLockService)
            {
                // The lock state is read from the sender when the event fires; any other sender
                // type produces no notification.
                InstrumentLockStateChanged?.Invoke(this, instrumentLockService.IsLocked());
            }
        }

        private void OptimizedPositionAutoFunction_OptimizedPositionAvailable(object sender, double newValue)
        {
            // The value is forwarded without being stored in NewOptimizedPositionInMicroMeters; a
            // subscriber decides whether to assign it.
            UpdatedOptimizedPosition?.Invoke(this, newValue);
            StateChanged?.Invoke(this, new EventArgs());
        }

        private void ResetAllDisplayed()
        {
            // Null-conditional calls let this run even when a model has not yet been assigned in
            // the constructor.
            LeftImage?.Reset();
            RightImage?.Reset();
            MiddleImage?.Reset();
            Graph?.Reset();
        }

        private void OptimizedPositionAutoFunction_OnGraphUpdated(object sender, EventArgs<ICollection<Point>> e)
        {
            // Passes the point collection carried by the event to the graph model, wrapped in
            // GraphDataEventArgs.
            Graph.Update(new GraphDataEventArgs(e.Data));
        }

        private void OptimizedPositionAutoFunction_ImageAvailable(object sender, CommunicateImageEventArgs e)
        {
            // Every notification is logged, including ones whose image is null or whose
            // description matches no case.
            Log.Developer2.Information(@"OnImageAvailable", @"New '{0}' available.", e.Description);
            if (e.Image != null)
            {
                // Several descriptions map to each model; for example NegativeImage and LeftImage
                // both fill LeftImage, while Image, PositiveImage and MiddleImage fill
                // MiddleImage. Unknown descriptions are ignored.
                switch (e.Description)
                {
                    case @"NegativeImage":
                    case @"LeftImage":
                        LeftImage.MicroscopeImage = e.Image;
                        break;
                    case @"PositiveImage":
                    case @"Image":
                    case @"MiddleImage":
                        MiddleImage.MicroscopeImage = e.Image;
                        break;
                    case @"CrossCorrelationImage":
                    case @"RightImage":
                        RightImage.MicroscopeImage = e.Image;
                        // Overlay data is computed only when the right image is not a fit image.
                        // It uses the image's custom data and the current left and right image
                        // sizes, and a size is passed as null when that model has no image yet.
                        if (!RightImage.IsFitImage)
                        {
                            RightImage.ImageGraphicData = crossCorrelationHelper.GetCorrelationData(e.Image.CustomData, LeftImage.MicroscopeImage?.Size, RightImage.MicroscopeImage?.Size);
                        }

                        break;
                }
            }
        }
        
        #region logging
        /// <summary>
        /// Being a static field of a generic class, one logger exists per closed generic type and
        /// is shared by its instances.
        /// </summary>
        private static readonly LogMessage Log = new LogMessage(Properties.Resources.LogOriginator, typeof(OptimizedPositionTask<TImageFilterSettings>));
        #endregion
    }
}
