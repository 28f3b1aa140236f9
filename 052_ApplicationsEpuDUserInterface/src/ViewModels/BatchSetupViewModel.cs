/*
 * A WPF view model for a batch acquisition page: it mirrors the batch task's acquisition jobs,
 * offers commands to add, remove and visit positions and to start or stop diffraction screening,
 * and lets the user browse the images of a finished job. Selecting a job whose status is Done,
 * Error or Cancelled points MicroscopeImageCache at that job's output folder, resets the one-based
 * image counters to image 1, and loads that image asynchronously into ImageDataModel. The first
 * diffraction image shown after a clear also gets resolution rings and a ruler. During movie
 * playback, frames come from MoviePlayerViewModel events instead, and the index handler only
 * updates the snapped tilt angle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Applications.EpuD.Datamodel;
using Applications.EpuD.GeneralTem.UserInterface.Models;
using Applications.EpuD.GeneralTem.UserInterface.Utilities;
using Applications.EpuD.UserInterface.Models;
using Applications.EpuD.UserInterface.Utilities;
using Applications.EpuD.UseCases.Constants;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Behaviors;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Services;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.InfrastructureWpf.ViewModels;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Interfaces;
using Applications.SciencesAppsShared.Visualizer.UserInterfaceWpf.Services;
using EventArgs = System.EventArgs;
using Rendario.Applications.Common.Logging;
using Rendario.Applications.Common.Services;
using Rendario.SharedObjects;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.EpuD.UserInterface.ViewModels
{
    public sealed class BatchSetupViewModel : ActiveAwareViewModelBaseWithImage, IOptionalAware
    {
        #region Fields

        /// <summary>
        /// Set once rings and ruler have been created for the first diffraction image shown.
        /// ClearDisplay resets it, so the next diffraction image after a clear or folder change
        /// creates them again. Later images only refresh the rings, and only when their size
        /// differs.
        /// </summary>
        private bool _isRulerAndRingsAdded;

        private readonly ISessionSetupTask _sessionSetupTask;
        private readonly IBatchSetupTask _batchSetupTask;
        private readonly IDiffractionScreeningTask _diffractionScreeningTask;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly ILogService _logService;
        private readonly IDiffractionRingGenerator _diffractionRingGenerator;
        private readonly IRulerDefaultValueCalculator _rulerDefaultValueCalculator;

        /// <summary>
        /// True while the movie player reports playing. When playback stops, the callback re-runs
        /// the index handler with the current index, so the frame the player stopped on is loaded
        /// through the inspection path. When playback starts nothing extra is done, because frames
        /// then arrive through MoviePlayerViewModel_ImageUpdate.
        /// </summary>
        private bool IsInMovieMode
        {
            get => GetProperty<bool>();
            set
            {
                SetProperty(value, afterChange: args =>
                {
                    if (args.newValue)
                    {
                        return;
                    }

                    OnMicroscopeImageCurrentIndexChanged(CurrentImageIndex);
                });
            }
        }

        /// <summary>
        /// A cancelled job's output folder is looked up in Running mode. Every other job, and a
        /// null selection, uses Inspection mode. LoadImages and ShowVideoExportDialog both rely on
        /// this choice.
        /// </summary>
        private BatchAcquisitionMode SelectedJobMode => SelectedAcquisitionJob?.Status == AcquisitionStatus.Cancelled
            ? BatchAcquisitionMode.Running
            : BatchAcquisitionMode.Inspection;

        public IBatchSetupInputViewModel BatchSetupInputViewModel { get; }
        public IMoviePlayerViewModel MoviePlayerViewModel { get; }
        public IVideoExportDialogFactory VideoExportDialogFactory { get; }
        public IMicroscopeImageCache MicroscopeImageCache { get; }
        public IRelayCommand AddPositionCommand { get; }
        public IRelayCommand RemovePositionCommand { get; }
        public IRelayCommand VisitPositionCommand { get; }
        public IRelayCommand<Point?> CenterRingsCommand { get; }
        public IRelayCommand ToggleRulerCommand { get; }
        public IRelayCommand ToggleRingsCommand { get; }
        public IAsyncRelayCommand StartScreeningCommand { get; }
        public IRelayCommand StopScreeningCommand { get; }
        public IRelayCommand<ProjectorMode?> ChangeDisplayImageModeCommand { get; }
        public IRelayCommand ExportVideoCommand { get; }

        #endregion

        #region Properties

        public bool IsInstrumentLocked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool AreRingsVisible
        {
            get => GetProperty<bool>();
            // Changed only through ToggleRingsCommand. Each change re-evaluates both ring commands
            // and mirrors the value into the toggle button's checked state.
            private set => SetProperty(value, args => OnAreRingsVisibleChanged(args.newValue));
        } 

        public bool IsRulerVisible
        {
            get => GetProperty<bool>();
            private set => SetProperty(value, _ => OnIsRulerVisibleChanged());
        }

        /// <summary>
        /// Gets or sets the number of items in motion image collection.
        /// </summary>
        public int? CountValue
        {
            get => GetProperty<int?>();
            // Browsing is offered only with two or more images. A null count compares as false, so
            // it also turns browsing off.
            set
            {
                SetProperty(value, afterChange: args =>
                    IsImageBrowsingAvailable = args.newValue > 1);
            }
        }

        /// <summary>
        /// Gets or sets the index of the image showed on the viewport.
        /// </summary>
        public int? CurrentImageIndex
        {
            get => GetProperty<int?>();
            // The index is one-based, with 0 meaning no image. Assignments go through
            // OnMicroscopeImageCurrentIndexChanged, which either loads that image for inspection
            // or, during playback, only updates the tilt angle.
            set => SetProperty(value, afterChange: args => OnMicroscopeImageCurrentIndexChanged(args.newValue));
        }

        public bool IsImageBrowsingAvailable
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsAvailable
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public ObservableCollection<IAcquisitionJob> AcquisitionJobs { get; }

        public IAcquisitionJob SelectedAcquisitionJob
        {
            get => GetProperty<IAcquisitionJob>();
            // The status handler is moved from the old job to the new one, so only the selected
            // job's status changes can trigger image loading. A null selection just detaches the
            // handler; OnSelectedAcquisitionJobChanged then clears the display.
            set =>
                SetProperty(value, afterChange: args =>
                {
                    if (args.oldValue != null)
                    {
                        args.oldValue.PropertyChanged -= SelectedAcquisitionJob_PropertyChanged;
                    }
                    if (args.newValue != null)
                    {
                        args.newValue.PropertyChanged += SelectedAcquisitionJob_PropertyChanged;
                    }
                    OnSelectedAcquisitionJobChanged();
                });
        }

        /// <summary>
        /// Only jobs that reached Done, Error or Cancelled have images to browse, and a null
        /// selection gives false. The value is computed on each read, so UpdateDataBar raises its
        /// change notice after anything that may alter it.
        /// </summary>
        public bool IsSelectedJobAvailableForViewing => SelectedAcquisitionJob?.Status == AcquisitionStatus.Done ||
                                                        SelectedAcquisitionJob?.Status == AcquisitionStatus.Error ||
                                                        SelectedAcquisitionJob?.Status == AcquisitionStatus.Cancelled;

        public ProjectorMode DisplayProjectionMode
        {
            get => GetProperty<ProjectorMode>();
            set => SetProperty(value, afterChange: _ => OnDisplayProjectionModeChange());
        }

        /// <summary>
        /// Both cache queries run on every read. OnCacheChanged raises their notices after the
        /// cache is cleared or pointed at a new folder.
        /// </summary>
        public bool IsDiffractionCacheAvailable => MicroscopeImageCache.CheckAvailability(ProjectorMode.Diffraction);

        public bool IsImagingCacheAvailable => MicroscopeImageCache.CheckAvailability(ProjectorMode.Imaging);

        public bool IsRingsImageToggleButtonChecked
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsPanViewEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public bool IsDiffractionImage => DisplayProjectionMode == ProjectorMode.Diffraction;

        public bool IsLoading
        {
            get => GetProperty<bool>();
            private set => SetProperty(value);
        }

        public bool ShouldEnableDuringPlayback
        {
            // Starts as true and is kept as the inverse of the player's playing state by
            // MoviePlayerViewModel_IsPlayingChanged.
            get => GetProperty<bool>(() => true);
            set => SetProperty(value);
        }

        public double StagePositionA
        {
            get => GetProperty<double>();
            set => SetProperty(value);
        }

        public bool IsRulerEnabled
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public IRulerDataModel RulerDataModel
        {
            get => GetProperty<IRulerDataModel>();
            private set => SetProperty(value);
        }

        public Applications.SciencesAppsShared.InfrastructureWpf.Models.IImageDataModel ImageDataModel
        {
            get => GetProperty<Applications.SciencesAppsShared.InfrastructureWpf.Models.IImageDataModel>();
            private set => SetProperty(value);
        }

        public IResolutionRingsDataModel ResolutionRingsDataModel
        {
            get => GetProperty<IResolutionRingsDataModel>();
            private set => SetProperty(value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// FFT loading is turned off for every image shown by this view model.
        /// </summary>
        protected override bool CanLoadFft(Applications.SciencesAppsShared.InfrastructureWpf.Models.IImageDataModel imageDataModelArgument) => false;

        /// <summary>
        /// A position can be added only while the name input has no validation errors.
        /// BatchSetupInputViewModel_ErrorsChanged re-evaluates this condition.
        /// </summary>
        private bool CanAddPosition() => !BatchSetupInputViewModel.HasErrors;

        public BatchSetupViewModel(
            SynchronizationContext synchronizationContext,
            [NotNull] ISessionSetupTask sessionSetupTask,
            [NotNull] IBatchSetupTask batchSetupTask,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] IDiffractionScreeningTask diffractionScreeningTask,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] ILogService logService,
            [NotNull] IImageExporter imageExporter,
            [NotNull] IBatchSetupInputViewModel batchSetupInputViewModel,
            [NotNull] IMicroscopeImageCache microscopeImageCache,
            [NotNull] IImageDataModelFactory imageDataModelFactory,
            [NotNull] IResolutionRingsDataModel resolutionRingsDataModel,
            [NotNull] IDiffractionRingGenerator diffractionRingGenerator,
            [NotNull] IRulerDefaultValueCalculator rulerDefaultValueCalculator,
            [NotNull] IMoviePlayerViewModel moviePlayerViewModel,
            [NotNull] IVideoExportDialogFactory videoExportDialogFactory
        ) : base(synchronizationContext, imageExporter)
        {
            AcquisitionJobs = new ObservableCollection<IAcquisitionJob>();
            _sessionSetupTask = sessionSetupTask.ThrowWhenNull(nameof(sessionSetupTask));
            _batchSetupTask = batchSetupTask.ThrowWhenNull(nameof(batchSetupTask));
            // The lock service is checked but not stored; its only use is to wrap the commands
            // below.
            instrumentLockService.ThrowWhenNull(nameof(instrumentLockService));
            _diffractionScreeningTask = diffractionScreeningTask.ThrowWhenNull(nameof(diffractionScreeningTask));
            BatchSetupInputViewModel = batchSetupInputViewModel.ThrowWhenNull(nameof(batchSetupInputViewModel));
            _statusUpdateService = statusUpdateService.ThrowWhenNull(nameof(statusUpdateService));
            MicroscopeImageCache = microscopeImageCache.ThrowWhenNull(nameof(microscopeImageCache));
            ResolutionRingsDataModel = resolutionRingsDataModel.ThrowWhenNull(nameof(resolutionRingsDataModel));
            _diffractionRingGenerator = diffractionRingGenerator.ThrowWhenNull(nameof(diffractionRingGenerator));
            _rulerDefaultValueCalculator = rulerDefaultValueCalculator.ThrowWhenNull(nameof(rulerDefaultValueCalculator));
            _logService = logService.ThrowWhenNull(nameof(logService));
            imageExporter.ThrowWhenNull(nameof(imageExporter));
            MoviePlayerViewModel = moviePlayerViewModel.ThrowWhenNull(nameof(moviePlayerViewModel));
            VideoExportDialogFactory = videoExportDialogFactory.ThrowWhenNull(nameof(videoExportDialogFactory));

            // The image data model must exist before ClearDisplay below, which writes to it, and
            // before any image handler can run.
            ImageDataModel = imageDataModelFactory.CreateImageDataModel();

            // Availability is read from the current session before the commands exist. Session
            // events recompute it later.
            UpdateIsAvailable();

            AddPositionCommand = CreateCommand(AddPosition, CanAddPosition)
                .WithLockService(instrumentLockService);
            RemovePositionCommand =
                CreateCommand(RemovePosition, () => SelectedAcquisitionJob != null).WithLockService(instrumentLockService);
            VisitPositionCommand =
                CreateCommand(VisitPosition, () => SelectedAcquisitionJob != null).WithLockService(instrumentLockService);
            CenterRingsCommand = CreateCommand<Point?>(UpdateRingsPosition, p => ResolutionRingsDataModel.AreRingsEnabled && AreRingsVisible)
                .WithLockService(instrumentLockService);
            ToggleRulerCommand =
                CreateCommand(() => IsRulerVisible = !IsRulerVisible, () => IsRulerEnabled)
                    .WithLockService(instrumentLockService);
            // Unlike the other commands, ToggleRingsCommand and StopScreeningCommand are not
            // wrapped with the lock service.
            ToggleRingsCommand =
                CreateCommand(() => AreRingsVisible = !AreRingsVisible, () => ResolutionRingsDataModel.AreRingsEnabled);
            StartScreeningCommand = CreateCommand(_diffractionScreeningTask.StartAsync, CanStartScreening)
                .WithLockService(instrumentLockService);
            StopScreeningCommand = CreateCommand(_diffractionScreeningTask.Stop, CanStopScreening);
            // A null mode argument becomes the enum's default value.
            ChangeDisplayImageModeCommand = CreateCommand<ProjectorMode?>(m => DisplayProjectionMode = m.GetValueOrDefault())
                .WithLockService(instrumentLockService);
            ExportVideoCommand = CreateCommand(ShowVideoExportDialog)
                .WithLockService(instrumentLockService);

            // Both calls start the view empty. Setting the index to 0 makes the index handler
            // return at once, so no image is loaded here.
            ClearDisplay();
            ZeroingCounters();
            // SubscribeToEvents and UnsubscribeFromEvents are registered as a pair. Any handler
            // added to one list must also be added to the other, or it stays attached after
            // disposal.
            DisposableAction(SubscribeToEvents, UnsubscribeFromEvents);

            // The image data model and the cache are disposed together with this view model.
            OnDispose(() =>
            {
                ImageDataModel.TryDispose();
                MicroscopeImageCache.TryDispose();
            });
        }

        private void SubscribeToEvents()
        {
            _sessionSetupTask.SessionDataChanged += OnSessionChanged;
            _sessionSetupTask.SessionDataStored += OnSessionChanged;
            IsActiveChanged += OnIsActiveChanged;

            _batchSetupTask.InstrumentLockStateChanged += BatchSetupTask_InstrumentLockStateChanged;
            _diffractionScreeningTask.StatusChanged += OnDiffractionScreeningStatusChanged;
            // Collection changes reuse the screening status handler, so adding or removing
            // positions re-evaluates whether screening can start or stop.
            AcquisitionJobs.CollectionChanged += OnDiffractionScreeningStatusChanged;
            BatchSetupInputViewModel.ErrorsChanged += BatchSetupInputViewModel_ErrorsChanged;

            MoviePlayerViewModel.ImageUpdate += MoviePlayerViewModel_ImageUpdate;
            MoviePlayerViewModel.LoadingStarted += MoviePlayerViewModel_LoadingStarted;
            MoviePlayerViewModel.LoadingFinished += MoviePlayerViewModel_LoadingFinished;
            MoviePlayerViewModel.IsPlayingChanged += MoviePlayerViewModel_IsPlayingChanged;
        }

        private void UnsubscribeFromEvents()
        {
            _sessionSetupTask.SessionDataChanged -= OnSessionChanged;
            _sessionSetupTask.SessionDataStored -= OnSessionChanged;
            IsActiveChanged -= OnIsActiveChanged;
            _batchSetupTask.InstrumentLockStateChanged -= BatchSetupTask_InstrumentLockStateChanged;
            _diffractionScreeningTask.StatusChanged -= OnDiffractionScreeningStatusChanged;
            AcquisitionJobs.CollectionChanged -= OnDiffractionScreeningStatusChanged;
            BatchSetupInputViewModel.ErrorsChanged -= BatchSetupInputViewModel_ErrorsChanged;

            MoviePlayerViewModel.ImageUpdate -= MoviePlayerViewModel_ImageUpdate;
            MoviePlayerViewModel.LoadingStarted -= MoviePlayerViewModel_LoadingStarted;
            MoviePlayerViewModel.LoadingFinished -= MoviePlayerViewModel_LoadingFinished;
            MoviePlayerViewModel.IsPlayingChanged -= MoviePlayerViewModel_IsPlayingChanged;
        }

        /// <summary>
        /// Remove and visit depend on having a selection. Loading then either shows the new job's
        /// images or clears the display.
        /// </summary>
        private void OnSelectedAcquisitionJobChanged()
        {
            RemovePositionCommand.RaiseCanExecuteChanged();
            VisitPositionCommand.RaiseCanExecuteChanged();
            LoadImages();
        }

        /// <summary>
        /// Switching projection mode reloads the image count for that mode and returns to image 1.
        /// It then notifies IsDiffractionImage.
        /// </summary>
        private void OnDisplayProjectionModeChange()
        {
            ResetCounters();
            UpdateDiffractionToolsAvailability();
        }

        private void OnAreRingsVisibleChanged(bool areRingsVisible)
        {
            RaiseRingsCommandCanExecuteChanged();
            IsRingsImageToggleButtonChecked = areRingsVisible;
        }

        private void RaiseRingsCommandCanExecuteChanged()
        {
            ToggleRingsCommand.RaiseCanExecuteChanged();
            CenterRingsCommand.RaiseCanExecuteChanged();
        }

        private void OnIsRulerVisibleChanged()
        {
            ToggleRulerCommand.RaiseCanExecuteChanged();
        }

        private void UpdateRingsVisibility()
        {
            RaiseRingsCommandCanExecuteChanged();
        }

        /// <summary>
        /// For a viewable job, pointing the cache at the job's output folder resets the counters
        /// and loads the first image; any other selection clears cache and display. With no session
        /// data, the method returns before UpdateDataBar. Failures while getting the folder or
        /// loading the image go to HandleExceptions, which also clears.
        /// </summary>
        private void LoadImages()
        {
            if (SelectedAcquisitionJob != null && IsSelectedJobAvailableForViewing)
            {
                if (_sessionSetupTask?.SessionData == null)
                {
                    return;
                }

                try
                {
                    var outputFolder = _diffractionScreeningTask.GetOutputFolder(SelectedJobMode, SelectedAcquisitionJob);
                    SetImageFolder(outputFolder);
                }
                catch (Exception e)
                {
                    HandleExceptions(e);
                }
            }
            else
            {
                Clear();
            }

            UpdateDataBar();
        }

        /// <summary>
        /// Empties the cache, zeroes the counters, blanks the image and turns off panning.
        /// </summary>
        private void Clear()
        {
            ClearCache();
            ClearDisplay();
            IsPanViewEnabled = false;
        }

        private void BatchSetupTask_InstrumentLockStateChanged(object sender, bool e)
        {
            IsInstrumentLocked = e;
        }

        /// <summary>
        /// Adds a position under the typed name and rebuilds the mirrored list from the task. It
        /// then empties the name input so the next name starts blank. Nothing happens outside a
        /// batch acquisition session.
        /// </summary>
        private void AddPosition()
        {
            if (!IsAvailable)
            {
                return;
            }

            _batchSetupTask.AddPosition(BatchSetupInputViewModel.Name);
            UpdateBatchPositions();
            BatchSetupInputViewModel.Name = string.Empty;
            UpdateDataBar();
        }

        private void RemovePosition()
        {
            if (!IsAvailable || SelectedAcquisitionJob == null)
            {
                return;
            }

            _batchSetupTask.RemovePosition(SelectedAcquisitionJob);
            UpdateBatchPositions();
            UpdateDataBar();
        }

        private void VisitPosition()
        {
            if (SelectedAcquisitionJob == null)
            {
                return;
            }

            // The visit is started but not awaited, so the command returns while the visit runs.
            _ = _batchSetupTask.VisitPositionAsync(SelectedAcquisitionJob);
        }

        /// <summary>
        /// The observable list is rebuilt from the task's list on each call rather than synced item
        /// by item. Clear raises CollectionChanged, which re-evaluates the screening commands even
        /// when the task has no jobs.
        /// </summary>
        private void UpdateBatchPositions()
        {
            AcquisitionJobs.Clear();
            if (_batchSetupTask.AcquisitionJobs != null && _batchSetupTask.AcquisitionJobs.Any())
            {
                AcquisitionJobs.AddRange(_batchSetupTask.AcquisitionJobs);
            }
        }

        private void UpdateIsAvailable()
        {
            // Only a batch acquisition session makes the page available. With no session this is
            // false, and AddPosition and RemovePosition then do nothing.
            IsAvailable = _sessionSetupTask.SessionData != null && _sessionSetupTask.SessionData.IsBatchAcquisitionSession;
        }

        private void OnSessionChanged(object sender, EventArgs e)
        {
            UpdateIsAvailable();
        }

        /// <summary>
        /// Activation re-reads the positions and rings only when the session allows batch work.
        /// Deactivation always stops movie playback.
        /// </summary>
        private void OnIsActiveChanged(object sender, EventArgs e)
        {
            if (IsActive && IsAvailable)
            {
                UpdateBatchPositions();
                RefreshRingsItems();
            }

            if (!IsActive)
            {
                MoviePlayerViewModel.StopCommand.Execute();
            }
        }

        private void SelectedAcquisitionJob_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Status changes are handled. A job that turns Done, Error or Cancelled loads its
            // images; other transitions leave the display as it is.
            switch (e.PropertyName)
            {
                case nameof(IAcquisitionJob.Status):
                    if (IsSelectedJobAvailableForViewing)
                    {
                        LoadImages();
                    }

                    break;
            }
        }

        /// <summary>
        /// Notifies both cache flags and the diffraction flag, then re-evaluates the ruler and ring
        /// commands against the new cache state.
        /// </summary>
        private void OnCacheChanged()
        {
            RaisePropertyChanged(nameof(IsDiffractionCacheAvailable));
            RaisePropertyChanged(nameof(IsImagingCacheAvailable));
            UpdateDiffractionToolsAvailability();
            OnIsRulerVisibleChanged();
            UpdateRingsVisibility();
        }

        private void UpdateDiffractionToolsAvailability()
        {
            RaisePropertyChanged(nameof(IsDiffractionImage));
        }
        
        private void UpdateDataBar()
        {
            RaisePropertyChanged(nameof(IsSelectedJobAvailableForViewing));
        }

        private bool CanStartScreening()
        {
            // Screening can start while at least one job is Not_Started. A null job list gives
            // false.
            return _batchSetupTask.AcquisitionJobs?.Any(item => item.Status == AcquisitionStatus.Not_Started) ?? false;
        }

        private bool CanStopScreening()
        {
            // Stopping is offered only while screening is running in Running mode, not while it is
            // inspecting.
            return _diffractionScreeningTask.Status == BatchAcquisitionStatus.Screening &&
                   _diffractionScreeningTask.Mode == BatchAcquisitionMode.Running;
        }

        private void OnDiffractionScreeningStatusChanged(object sender, EventArgs e)
        {
            StartScreeningCommand.RaiseCanExecuteChanged();
            StopScreeningCommand.RaiseCanExecuteChanged();
        }

        private void BatchSetupInputViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            AddPositionCommand.RaiseCanExecuteChanged();
        }

        private void MoviePlayerViewModel_ImageUpdate(object sender, (MicroscopeImage microscopeImage, int imageIndex) imageInformation)
        {
            // Rings are recomputed only when the frame size changes. Setting CurrentImageIndex
            // afterwards runs the index handler, which in movie mode only updates the tilt angle.
            var areImageSizesDifferent = SetMicroscopeCheckSizeChange(imageInformation.microscopeImage);
            if (areImageSizesDifferent)
            {
                RefreshRingsItems();
            }

            CurrentImageIndex = imageInformation.imageIndex;
        }

        private bool SetMicroscopeCheckSizeChange(MicroscopeImage newImage)
        {
            // A null image on one side reads as a null size, so moving between no image and an
            // image counts as a size change. The new image is stored whatever the result.
            var containsSizeChange = ImageDataModel.MicroscopeImage?.Size != newImage?.Size;
            ImageDataModel.MicroscopeImage = newImage;

            return containsSizeChange;
        }

        private void MoviePlayerViewModel_LoadingStarted(object sender, EventArgs e)
        {
            IsLoading = true;
        }

        private void MoviePlayerViewModel_LoadingFinished(object sender, int numberOfFrames)
        {
            IsLoading = false;
        }


        private void MoviePlayerViewModel_IsPlayingChanged(object sender, bool isPlaying)
        {
            IsInMovieMode = isPlaying;
            ShouldEnableDuringPlayback = !isPlaying;
        }

        private void OnMicroscopeImageCurrentIndexChanged(int? currentImageIndex)
        {
            // Index 0 or null means there is nothing to show.
            if (!currentImageIndex.HasValue ||
                currentImageIndex == 0)
            {
                return;
            }

            if (IsInMovieMode)
            {
                UpdateTiltAngleInformation();
                return;
            }

            // Converts the one-based index to the player's zero-based start. For example,
            // inspecting image 3 sets StartingIndex to 2, so playback resumes from that frame.
            MoviePlayerViewModel.StartingIndex = currentImageIndex.Value - 1;

            SetMicroscopeImageForInspection(currentImageIndex);
        }

        /// <summary>
        /// Errors are caught inside this async void method and routed to HandleExceptions.
        /// IsLoading is set before the guards and cleared in finally, so early returns also clear
        /// it.
        /// </summary>
        private async void SetMicroscopeImageForInspection(int? currentImageIndex)
        {
            try
            {
                IsLoading = true;
                if (!currentImageIndex.HasValue)
                {
                    return;
                }

                var currentIndex = currentImageIndex.Value - 1;

                // With CountValue 5, indices 1 to 5 map to cache entries 0 to 4; anything outside
                // that range is ignored.
                if (currentIndex < 0 || currentIndex >= CountValue)
                {
                    return;
                }

                var microscopeImage = await MicroscopeImageCache.GetImage(currentIndex, DisplayProjectionMode);
                var areImageSizesDifferent = SetMicroscopeCheckSizeChange(microscopeImage);

                // The first diffraction image after a clear creates rings with auto-recenter
                // notification, plus the ruler. Later images only refresh the rings when their
                // size changed.
                if (DisplayProjectionMode == ProjectorMode.Diffraction && !_isRulerAndRingsAdded)
                {
                    AddRingItems(true);
                    AddRulerItem();
                    _isRulerAndRingsAdded = true;
                }
                else if (areImageSizesDifferent)
                {
                    RefreshRingsItems();
                }

                UpdateTiltAngleInformation();
            }
            catch (Exception e)
            {
                HandleExceptions(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        private void UpdateTiltAngleInformation()
        {
            // Reads stage A from the image now in ImageDataModel and snaps it to the selected
            // job's tilt grid.
            StagePositionA = RoundTiltAngleToExpectedValue(ImageDataModel.MicroscopeImage.MicroscopeData.Stage.Position.A);
        }

        /// <summary>
        /// Returns the grid angle nearest to tiltAngle, or the input unchanged when no job is
        /// selected. Example: start -60, end 60, increment 3 and tilt 2.4 give candidates 0 (off by
        /// 2.4) and 3 (off by 0.6), so 3 is returned. Ties keep the lower angle, because only a
        /// strictly smaller distance replaces the best so far.
        /// </summary>
        internal double RoundTiltAngleToExpectedValue(double tiltAngle)
        {
            if (SelectedAcquisitionJob == null)
            {
                return tiltAngle;
            }

            double startAngle = SelectedAcquisitionJob.StartAngle;
            double endAngle = SelectedAcquisitionJob.EndAngle;
            double tiltIncrement = SelectedAcquisitionJob.TiltIncrement;
            double expectedTiltAngle = double.PositiveInfinity;

            double tiltAngleForImage = tiltAngle;
            // The bound end plus increment lets the loop reach the end angle itself. With start
            // -60, end 60 and step 3, the last candidate is 60.
            for (double expectedAngle = startAngle; expectedAngle < endAngle + tiltIncrement; expectedAngle += tiltIncrement)
            {
                double calculation = Math.Abs(expectedAngle - tiltAngle);
                if (calculation < expectedTiltAngle)
                {
                    expectedTiltAngle = calculation;
                    tiltAngleForImage = expectedAngle;
                }
            }

            return tiltAngleForImage;
        }

        private void AddRulerItem()
        {
            // A null result from the calculator disables the ruler commands. The ruler toggle is
            // then re-evaluated.
            var rulerDataModel = _rulerDefaultValueCalculator.Calculate(ImageDataModel.MicroscopeImage);
            IsRulerEnabled = rulerDataModel != null;
            RulerDataModel = rulerDataModel;
            OnIsRulerVisibleChanged();
        }

        private void RefreshRingsItems()
        {
            // Without an image there is nothing to size rings against.
            if (ImageDataModel.MicroscopeImage == null)
            {
                return;
            }

            // The current center is passed in, and the generator's returned center replaces it.
            var (ringsData, newCenterPoint) = _diffractionRingGenerator.PublishRingDataModels(ImageDataModel.MicroscopeImage, ResolutionRingsDataModel.CenterPoint);
            UpdateRingsItems(ringsData);
            UpdateRingsPosition(newCenterPoint);
        }

        private void AddRingItems(bool notifyRingsAutoRecenter)
        {
            // The generator reports whether the beam center is centered. The center is recomputed
            // from the image then, or when no center has been set yet; otherwise the user's
            // centered position is kept.
            var ringsData = _diffractionRingGenerator.PublishRingDataModels(ImageDataModel.MicroscopeImage, out var beamCenterIsCentered, notifyRingsAutoRecenter);
            UpdateRingsItems(ringsData);

            if (ResolutionRingsDataModel.CenterPoint == null || beamCenterIsCentered)
            {
                UpdateRingsPosition();
            }
        }

        private void UpdateRingsItems(IEnumerable<IRingDataModel> ringsData)
        {
            // Null ring data disables the rings and their commands, while the rest of the model is
            // still updated.
            ResolutionRingsDataModel.AreRingsEnabled = ringsData != null;
            RaisePropertyChanged(nameof(ResolutionRingsDataModel.AreRingsEnabled));
            ResolutionRingsDataModel.RingsData = ringsData;
            UpdateRingsVisibility();
        }

        private void UpdateRingsPosition(Point? centerPoint = null)
        {
            // A null point means the center is taken from the generator's estimate for the current
            // image. CenterRingsCommand passes the point it is given.
            ResolutionRingsDataModel.CenterPoint = centerPoint ?? _diffractionRingGenerator.GetRingsCenterPoint(ImageDataModel.MicroscopeImage);
        }

        private void ResetCounters()
        {
            // The count is read for the current projection mode.
            CountValue = MicroscopeImageCache.NumberOfImages(DisplayProjectionMode);

            if (CountValue == 0)
            {
                CurrentImageIndex = 0;
            }
            else if (CurrentImageIndex == 1)
            {
                OnMicroscopeImageCurrentIndexChanged(CurrentImageIndex);
            }
            else
            {
                // Assigning 1 runs the index handler, which loads the first image.
                CurrentImageIndex = 1;
            }
        }

        private void ZeroingCounters()
        {
            // The index is zeroed first, so the handler returns early before the count drops.
            CurrentImageIndex = 0;
            CountValue = 0;
        }

        /// <summary>
        /// Clears the image cache and zeroes counters.
        /// </summary>
        private void ClearCache()
        {
            MicroscopeImageCache.ClearCache();
            ZeroingCounters();
            OnCacheChanged();
        }

        private void ClearDisplay()
        {
            // Resetting the flag makes the next diffraction image create rings and ruler again.
            _isRulerAndRingsAdded = false;
            ImageDataModel.MicroscopeImage = null;
            ImageDataModel.Reset();
        }

        private void SetImageFolder(string path)
        {
            // Order matters: the display is blanked before the cache switches folders.
            // ResetCounters then loads image 1 from the new folder, and OnCacheChanged refreshes
            // the availability flags last.
            ClearDisplay();
            MicroscopeImageCache.SetImageFolder(path);
            ResetCounters();
            OnCacheChanged();
        }

        private void HandleExceptions(Exception e)
        {
            // Any failure leaves an empty view rather than a stale image.
            Clear();

            string message = "The requested image cannot be loaded.";
            _statusUpdateService.ReportError(message, null, true);
            _logService.WriteException(message, Log.Category.User, "EpuD.UserInterface", e);
        }

        private void ShowVideoExportDialog()
        {
            // The frame count is cast to uint, with a null count becoming 0. The file list is
            // always the cached diffraction names, whatever the current display mode.
            var videoExportDialog = VideoExportDialogFactory.Create(
                SelectedAcquisitionJob.Name,
                _diffractionScreeningTask.GetOutputFolder(SelectedJobMode, SelectedAcquisitionJob),
                (uint)(CountValue ?? 0),
                MicroscopeImageCache.CachedDiffractionImageFileNames);
            videoExportDialog.ShowDialog();
        }
        #endregion
    }
}
