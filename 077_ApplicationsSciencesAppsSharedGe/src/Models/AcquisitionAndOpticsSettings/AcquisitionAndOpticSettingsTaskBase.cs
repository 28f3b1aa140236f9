/*
 * Gives subclasses a shared base for preview acquisition, stage moves and lock notifications on an
 * image view. A subclass supplies the acquisition step, and AcquirePreviewImageAsync wraps it in
 * AcquisitionInProgressChanged true/false. The constructor subscribes to events on the optics
 * settings service, the acquisition selector and the lock service. It turns them into
 * NavigationLockUpdated or InstrumentLockStateChanged, or pushes acquired images into
 * ImageDataView. Dispose detaches these handlers and disposes the selector and the data view.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Applications.SciencesAppsShared.General.UserInterface.Constants;
using Applications.SciencesAppsShared.General.UserInterface.Models;
using Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings.Interfaces;
using Applications.SciencesAppsShared.Infrastructure.Common.Extensions;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Services;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Services;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Models.AcquisitionAndOpticsSettings
{
    public abstract class AcquisitionAndOpticSettingsTaskBase : IAcquisitionsAndOpticsSettingsTask
    {
        #region Abstract methods

        /// <summary>
        /// Subclasses do the real acquisition here; callers go through AcquirePreviewImageAsync so
        /// that the in-progress events bracket it.
        /// </summary>
        protected abstract Task AcquirePreviewImageInternalAsync(ICamera camera);

        #endregion

        #region Property

        protected IAcquireImageFromSelectedSource ImageAcquisitionSelector { get; }

        private IMoveStageOperations MoveStageOperations { get; }
        
        private IOpticsSettingsService OpticsSettingsService { get; }
        
        private IInstrumentLockService LockService { get; }

        #endregion
        
        public event EventHandler<NavigationLockState> NavigationLockUpdated;

        public event EventHandler<bool> InstrumentLockStateChanged;

        public event EventHandler<bool> AcquisitionInProgressChanged;

        #region ctor

        /// <summary>
        /// No argument is checked for null. A null optics settings service, acquisition selector or
        /// lock service throws NullReferenceException at its subscription below. A null data view
        /// fails later, when a handler or a stage move uses it.
        /// </summary>
        public AcquisitionAndOpticSettingsTaskBase(IAcquisitionImageDataView imageDataView,
            IAcquireImageFromSelectedSource imageAcquisitionSelector,
            IMoveStageOperations moveStageOperations,
            IOpticsSettingsService opticsSettingsService,
            IInstrumentLockService lockService)
        {
            ImageAcquisitionSelector = imageAcquisitionSelector;
            MoveStageOperations = moveStageOperations;
            ImageDataView = imageDataView;
            OpticsSettingsService = opticsSettingsService;
            LockService = lockService;
            
            OpticsSettingsService.OpticsSettingsLock += OnInstrumentUsed;
            ImageAcquisitionSelector.ImageAcquired += ImageAcquisitionSelector_ImageAcquired;
            ImageAcquisitionSelector.ImageAcquisitionStatusChanged += ImageAcquisitionSelector_ImageAcquisitionStatusChanged;
            LockService.LockStateChanged += LockService_LockStateChanged;
        }

        public IAcquisitionImageDataView ImageDataView { get; }
        
        public async Task AcquirePreviewImageAsync(ICamera camera)
        {
            // The finally block raises false even when the subclass acquisition throws, so
            // listeners never stay in the in-progress state after the call ends.
            try
            {
                OnAcquisitionInProgressChanged(true);
                await AcquirePreviewImageInternalAsync(camera);
            }
            finally
            {
                OnAcquisitionInProgressChanged(false);
            }
        }

        public virtual void MoveStageHere(Point locationOnImage)
        {
            // Moves only the X and Y axes, with the point taken relative to the data view's
            // current microscope image.
            MoveStageOperations.MoveStageHere(ImageDataView.IntegratedImage.MicroscopeImage, locationOnImage, StageAxisMask.XY);
        }


        public virtual void MoveStageHereAndAcquire(Point p, ICamera camera)
        {
            // The navigation lock is sent as Unlocked before the move request and as Locked right
            // after it returns. The callback given to the move resets the view and starts a
            // preview that is not awaited, so its in-progress events arrive independently of this
            // method's return.
            UpdateNavigationLock(NavigationLockState.Unlocked);
                
            MoveStageOperations.MoveStageHere(ImageDataView.IntegratedImage.MicroscopeImage, p, StageAxisMask.XY, 
                () =>
                {
                    ImageDataView.Reset();
    
                    AcquirePreviewImageAsync(camera).SafeFireAndForget();
                });

            UpdateNavigationLock(NavigationLockState.Locked);
        }

        protected void UpdateNavigationLock(NavigationLockState newState)
        {
            NavigationLockUpdated?.Invoke(this, newState);
        } 
        
        protected void OnAcquisitionInProgressChanged(bool isAcquisitionInProgress)
        {
            AcquisitionInProgressChanged?.Invoke(this,isAcquisitionInProgress);
        }
        
        protected virtual void ImageAcquisitionSelector_ImageAcquired(object sender, ImageAcquiredEventArgs e)
        {
            ImageDataView.SetNewData(e.MicroscopeImage, e.PreviewMicroscopeImageSet);
        }

        private void ImageAcquisitionSelector_ImageAcquisitionStatusChanged(object sender, ImageAcquisitionStatus e)
        {
            // Running maps to Unlocked; every other status maps to Locked.
            NavigationLockUpdated?.Invoke(this, e == ImageAcquisitionStatus.Running 
                ? NavigationLockState.Unlocked 
                : NavigationLockState.Locked);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed before the selector and data view are disposed. The optics
                // settings and lock services are only detached from, not disposed, so they drop
                // their references to this instance.
                OpticsSettingsService.OpticsSettingsLock -= OnInstrumentUsed;
                ImageAcquisitionSelector.ImageAcquired -= ImageAcquisitionSelector_ImageAcquired;
                ImageAcquisitionSelector.ImageAcquisitionStatusChanged -= ImageAcquisitionSelector_ImageAcquisitionStatusChanged;
                LockService.LockStateChanged -= LockService_LockStateChanged;
                ImageAcquisitionSelector?.Dispose();
                ImageDataView?.Dispose();
            }
        }

        protected void OnInstrumentUsed(object sender, bool e)
        {
            // true maps to Unlocked and false to Locked, the same mapping that
            // UpdateNavigationLock callers use.
            UpdateNavigationLock(e ? NavigationLockState.Unlocked : NavigationLockState.Locked);
        }

        private void LockService_LockStateChanged(object sender, System.EventArgs e)
        {
            // The lock state is read from the sender when the event fires; a sender that is not an
            // IInstrumentLockService produces no notification.
            if (sender is IInstrumentLockService instrumentLockService)
            {
                InstrumentLockStateChanged?.Invoke(this, instrumentLockService.IsLocked());
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
    
}
