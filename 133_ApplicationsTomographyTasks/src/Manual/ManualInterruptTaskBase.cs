/*
 * Base for tasks that acquire one image, then run a pause sub-task during which the user can
 * request more images. Every acquisition, whether the first or one requested by the interrupt
 * event, goes through the derived AcquireImage, which reports its image through
 * TriggerNewImageAvailable. The caller fills the settings properties before Execute.
 */
using System;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Applications.Tomography.Tasks.Manual
{
    public abstract class ManualInterruptTaskBase : ControllableCompositeTask, IManualInterruptTask
    {
        public event EventHandler<CommunicateImageEventArgs> NewImageAvailable;

        public Acquisition AcquisitionSettings { get; set; }

        public Optics OpticsSettings { get; set; }

        public string TaskDescription { get; set; }

        public double Defocus { get; set; }

        protected IManualInterruptEvent ManualInterruptEvent { get; }

        public IShouldBePausedTask ShouldBePausedTask { get; }

        protected ManualInterruptTaskBase(IManualInterruptEvent manualInterruptEvent, IShouldBePausedTask shouldBePausedTask)
        {
            ManualInterruptEvent = manualInterruptEvent;
            ShouldBePausedTask = shouldBePausedTask;
        }

        protected override void OnExecute()
        {
            try
            {
                // Subscribes before the first acquisition, so requests raised while the pause
                // sub-task runs trigger another AcquireImage. The finally block detaches the
                // handler even on failure.
                SubscribeToAcquireImageEvent();
                CheckExecutionStatus();

                AcquireImage();

                // Requests raised while this sub-task runs are handled by OnAcquireImageRequested,
                // which repeats the acquisition.
                ExecuteSubTask(ShouldBePausedTask);
                CheckExecutionStatus();
            }
            finally
            {
                UnSubscribeFromAcquireImageEvent();
                CheckExecutionStatus();
            }
        }

        protected void TriggerNewImageAvailable(MicroscopeImage result)
        {
            // The image is tagged with the current TaskDescription. With no subscribers, nothing
            // is raised.
            NewImageAvailable?.Invoke(this, new CommunicateImageEventArgs(result, TaskDescription));
        }

        protected abstract void AcquireImage();

        private void SubscribeToAcquireImageEvent()
        {
            ManualInterruptEvent.AcquireImageRequested += OnAcquireImageRequested;
        }

        private void UnSubscribeFromAcquireImageEvent()
        {
            ManualInterruptEvent.AcquireImageRequested -= OnAcquireImageRequested;
        }

        private void OnAcquireImageRequested(object sender, EventArgs eventArgs)
        {
            AcquireImage();
        }
    }
}
