/*
 * Runs reference-correction calibrations for a view and exposes their images and running state.
 * ExecuteCalibration turns the correction-type flags into a sequence of tasks. On a thread-pool
 * task it takes the instrument lock and executes the tasks one after another, resetting the
 * cross-correlation layer before each one. While a task executes it is held in _currentTask so
 * StopCalibration can reach it, and its events are forwarded to the status service or routed into
 * the left, right and cross-correlation image models. IsRunning and its change event follow the
 * background run, and Dispose releases the image models that are disposable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Applications.SciencesAppsShared.AutoFunctions.BusinessLogic.ReferenceCorrection;
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Properties;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.ReferenceCorrection
{
    public class ReferenceCorrectionTaskModel : IReferenceCorrectionTaskModel, IDisposable
    {
        private readonly IReferenceCorrectionTaskFactory _taskFactory;
        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IInstrumentLockService _instrumentLockService;
        private readonly ICrossCorrelationHelper _crossCorrelationHelper;
        /// <summary>
        /// It is assigned and cleared on the background thread inside SetCurrentTaskAndExecute, but
        /// read by ExecuteCalibration and StopCalibration on the caller's thread.
        /// </summary>
        private IReferenceCorrectionTask _currentTask; //can be null; hence the tasks such as "ExecuteCalibration" has a check 
        private bool _isTaskRunning;

        public ReferenceCorrectionTaskModel(
            [NotNull] IImageDataModelFactory imageDataModelFactory,
            [NotNull] IReferenceCorrectionTaskFactory taskFactory,
            [NotNull] IStatusUpdateService statusUpdateService,
            [NotNull] IInstrumentLockService instrumentLockService,
            [NotNull] ICrossCorrelationHelper crossCorrelationHelper)
        {
            // The factory is used only here to build the three image models, so it is checked but
            // not stored.
            if (imageDataModelFactory == null) throw new ArgumentNullException(nameof(imageDataModelFactory));
            _taskFactory = taskFactory ?? throw new ArgumentNullException(nameof(taskFactory));
            _statusUpdateService = statusUpdateService ?? throw new ArgumentNullException(nameof(statusUpdateService));
            _instrumentLockService = instrumentLockService ?? throw new ArgumentNullException(nameof(instrumentLockService));
            _crossCorrelationHelper = crossCorrelationHelper ?? throw new ArgumentNullException(nameof(crossCorrelationHelper));

            LeftImage = imageDataModelFactory.CreateImageDataModel();
            LeftImage.Label = Resources.ReferenceCorrectionTask_OriginalImageDisplayLabel;

            RightImage = imageDataModelFactory.CreateImageDataModel();
            RightImage.Label = Resources.ReferenceCorrectionTask_ImageAfterShiftDisplayLabel;

            CrossCorrelationImage = imageDataModelFactory.CreateCrossCorrelationImageDataModel();
            CrossCorrelationImage.Label = Resources.ImageDataLabel_CrossCorrelation;
            CrossCorrelationImage.MainImage.AutoLevelsOption = AutoLevelsOption.None;
            _currentTask = null;
        }

        public event EventHandler IsRunningChanged;

        public bool IsRunning
        {
            get { return _isTaskRunning; }
            // Every assignment raises IsRunningChanged, even when the value is unchanged. During a
            // run the assignment happens on the thread-pool thread, so handlers run there.
            private set
            {
                _isTaskRunning = value;
                OnIsRunningChanged();
            }
        }

        public IImageDataModel LeftImage { get; }

        public IImageDataModel RightImage { get; }

        public ICrossCorrelationImageDataModel CrossCorrelationImage { get; }

        public void ExecuteCalibration(string presetName, ReferenceCorrectionType correctionType, bool onlyVerifyExisting)
        {
            // The field is non-null only while one task's Execute is in progress, so this check
            // rejects a call only during that window.
            if (_currentTask != null)
            {
                throw new InvalidOperationException("Cannot start task while previous one is not yet finished");
            }

            // GetCorrectionTasks is an iterator, so nothing is created here; the factory is called
            // lazily as the background foreach enumerates the sequence.
            var tasksToExecute = GetCorrectionTasks(correctionType);

            _statusUpdateService.ReportNotification(Resources.ReferenceCorrectionTask_EnsureFeatureVisibleMessage, Resources.ReferenceCorrectionTaskView_Label);

            // The run is not awaited, so the method returns at once; every exception is handled
            // inside the delegate.
            System.Threading.Tasks.Task.Run(() =>
            {
                object owner = null;
                try
                {
                    // A null owner means the lock was not obtained. The return then skips the
                    // tasks, but the finally still clears IsRunning and passes the null owner to
                    // Unlock.
                    owner = _instrumentLockService.Lock(nameof(ReferenceCorrectionTaskModel));
                    if (owner == null) return;
                    IsRunning = true;

                    foreach (var currentTask in tasksToExecute)
                    {
                        //reset cross correlation layer before new task runs
                        CrossCorrelationImage.Reset();
                        SetCurrentTaskAndExecute(currentTask, presetName, onlyVerifyExisting);
                    }
                }
                catch (TaskStoppedException)
                {
                    //swallow
                }
                catch (Exception ex)
                {
                    // This also catches failures from the task factory during enumeration. Any
                    // exception ends the loop, so the remaining tasks do not run.
                    _statusUpdateService.ReportError($"Targeting Correction task failed: {ex.Message}", null, true);
                }
                finally
                {
                    // This runs on every exit path, including a stop or a failed lock, so
                    // IsRunning always ends false and the lock is handed back.
                    IsRunning = false;
                    _instrumentLockService.Unlock(ref owner);
                }
            });
        }

        public void StopCalibration()
        {
            // If Stop makes Execute throw TaskStoppedException, the run's catch ends the loop
            // quietly and the remaining tasks are skipped.
            _currentTask?.Stop();
        }

        /// <summary>
        /// Each flag is tested independently in a fixed order. For example, BasicStage |
        /// StageToImageBeamShift yields the stage basic tasks and then the stage-to-image tasks.
        /// With no flags set the sequence is empty, so the run takes the lock, toggles IsRunning
        /// and releases the lock without executing anything.
        /// </summary>
        private IEnumerable<IReferenceCorrectionTask> GetCorrectionTasks(ReferenceCorrectionType calibrationType)
        {
            if (calibrationType.HasFlag(ReferenceCorrectionType.BasicStage))
            {
                yield return _taskFactory.CreateBasicTasks(CoordinateSystem.StageRaw);
            }

            if (calibrationType.HasFlag(ReferenceCorrectionType.BasicImageBeamShift))
            {
                yield return _taskFactory.CreateBasicTasks(CoordinateSystem.ImageScanRotatedFlipped);
            }

            if (calibrationType.HasFlag(ReferenceCorrectionType.StageToImageBeamShift))
            {
                //Note: the jobs must be executed in this order because the test pattern is optimized for the stage alignment 
                // (we will have to generate two different test patterns when separated).
                yield return _taskFactory.CreateStageToImageBeamShiftTasks();
            }
        }

        /// <summary>
        /// Subscribing before setting properties and calling Execute means no event raised during
        /// the run is missed. The finally unsubscribes and clears _currentTask even when Execute
        /// throws, so handlers do not pile up across tasks and the exception still reaches the
        /// run's catch.
        /// </summary>
        private void SetCurrentTaskAndExecute(IReferenceCorrectionTask task, string presetName, bool onlyVerifyExisting)
        {
            try
            {
                _currentTask = task;
                SubscribeToTaskEvents(task);

                //set properties and run
                task.PresetName = presetName;
                task.VerifyExisting = onlyVerifyExisting;

                task.Execute();
            }
            finally
            {
                UnsubscribeFromTaskEvents(task);
                _currentTask = null;
            }
        }

        private void SubscribeToTaskEvents(IReferenceCorrectionTask task)
        {
            task.NewImageAvailable += TaskOnNewImageAvailable;
            task.ProgressChanged += TaskOnProgressChanged;
            task.MessagePosted += TaskOnMessagePosted;
            task.NotificationPosted += TaskOnNotificationPosted;
            task.ErrorPosted += TaskOnErrorPosted;
        }

        private void UnsubscribeFromTaskEvents(IReferenceCorrectionTask task)
        {
            task.NewImageAvailable -= TaskOnNewImageAvailable;
            task.ProgressChanged -= TaskOnProgressChanged;
            task.MessagePosted -= TaskOnMessagePosted;
            task.NotificationPosted -= TaskOnNotificationPosted;
            task.ErrorPosted -= TaskOnErrorPosted;
        }

        private void TaskOnProgressChanged(object sender, Rendario.EventArgs<double> e)
        {
            var progressValue = e.Data;

            // NaN or any value of 100 or more clears the progress display; for example 42.5 is
            // reported and 100 clears it.
            if (double.IsNaN(progressValue) || progressValue >= 100)
            {
                _statusUpdateService.ClearProgress();
            }
            else
            {
                _statusUpdateService.ReportProgress(progressValue);
            }
        }

        private void TaskOnMessagePosted(object sender, Rendario.EventArgs<string> e)
        {
            _statusUpdateService.ReportMessage(e.Data);
        }

        private void TaskOnNotificationPosted(object sender, FeedbackSourceEventArgs e)
        {
            _statusUpdateService.ReportNotification(e.Message, e.Caption);
        }

        private void TaskOnErrorPosted(object sender, FeedbackSourceEventArgs e)
        {
            // Task errors go to the same ReportError call as the run's own failure, with its third
            // argument set to true.
            _statusUpdateService.ReportError(e.Message, e.Caption, true);
        }

        private void TaskOnNewImageAvailable(object sender, CommunicateImageEventArgs e)
        {
            // Both highlights are cleared for every incoming image, including ones with an
            // unrecognised description; they are restored only when a cross-correlation image
            // arrives.
            LeftImage.HighlightRect = new Rect();
            RightImage.HighlightRect = new Rect();

            switch (e.Description)
            {
                case "LeftImage":
                    LeftImage.MicroscopeImage = e.Image;
                    break;
                case "RightImage":
                    RightImage.MicroscopeImage = e.Image;
                    break;
                case "CrossCorrelationImage":
                    CrossCorrelationImage.MicroscopeImage = e.Image;
                    // The correlation data combines the correlation image's custom data and size
                    // with the left image's size. That left size comes from its highlight
                    // rectangle if present, so it depends on whichever left image was received
                    // earlier.
                    CrossCorrelationImage.ImageGraphicData = _crossCorrelationHelper.GetCorrelationData(e.Image.CustomData,
                        GetLeftImageSizeForCrossCorrelation(LeftImage), e.Image?.Size);
                    // The highlights are re-read from each image's own custom data only after the
                    // correlation result is in.
                    SetHighlightRect(LeftImage);
                    SetHighlightRect(RightImage);
                    break;
                default:
                    break;
            }
        }

        private static void SetHighlightRect(IImageDataModel image)
        {
            image.HighlightRect = TryGetHighlightRectFromCustomData(image.MicroscopeImage, out Rectangle original)
                ? ToWindowsRect(original)
                : new Rect();
        }

        /// <summary>
        /// This succeeds only when the image and its custom data exist and the "HighlightRect"
        /// entry is a System.Drawing.Rectangle. Otherwise it outputs an empty rectangle and returns
        /// false.
        /// </summary>
        private static bool TryGetHighlightRectFromCustomData(MicroscopeImage image, out Rectangle rectangle)
        {
            if (image?.CustomData != null &&
                image.CustomData.TryGetValue("HighlightRect", out var rectObj) &&
                rectObj is Rectangle imageHighlightRect)
            {
                rectangle = imageHighlightRect;
                return true;
            }

            rectangle = new Rectangle();
            return false;
        }

        /// <summary>
        /// A left image whose highlight is 0,0,256,256 gives 256x256 whatever the full image size.
        /// Without a highlight it gives the full image size, or null when there is no image.
        /// </summary>
        private static System.Drawing.Size? GetLeftImageSizeForCrossCorrelation(IImageDataModel image)
        {
            if (!TryGetHighlightRectFromCustomData(image.MicroscopeImage, out var imageHighlightRect))
            {
                return image.MicroscopeImage?.Size;
            }

            return imageHighlightRect.Size;
        }

        private static Rect ToWindowsRect(Rectangle rectangle)
        {
            // This copies the integer GDI+ rectangle into a WPF Rect field by field, with no
            // scaling.
            return new Rect(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        protected virtual void OnIsRunningChanged()
        {
            IsRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the image models that implement IDisposable are released; a call with disposing
            // false does nothing.
            if (disposing)
            {
                (LeftImage as IDisposable)?.Dispose();
                (RightImage as IDisposable)?.Dispose();
                (CrossCorrelationImage as IDisposable)?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
