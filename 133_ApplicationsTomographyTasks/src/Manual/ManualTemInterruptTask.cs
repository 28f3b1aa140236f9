/*
 * Acquires TEM images for a manual interrupt. It configures the acquire image task, runs it
 * through a helper that applies the requested defocus, and publishes the result through the base
 * event.
 */
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Omp.Interface.HelperClasses;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    public class ManualTemInterruptTask : ManualInterruptTaskBase
    {
        protected IAcquireImageTask AcquireImageTask { get; }
        protected IAcquireImageWithDefocusHelper AcquireImageWithDefocusHelper { get; }

        public ManualTemInterruptTask(IAcquireImageWithDefocusHelper acquireImageWithDefocusHelper, IAcquireImageTask acquireImageTask, IManualInterruptEvent manualInterruptEvent, IShouldBePausedTask shouldBePausedTask) : base(manualInterruptEvent, shouldBePausedTask)
        {
            AcquireImageTask = acquireImageTask;
            AcquireImageWithDefocusHelper = acquireImageWithDefocusHelper;
        }

        protected override void AcquireImage()
        {
            PrepareAcquisitionSettings();
            // The same Defocus value fills both defocus parameters of the helper call.
            AcquireImageWithDefocusHelper.SetDefocusAndAcquire(AcquireImageTask, Defocus, Defocus, false);
            TriggerNewImageAvailable(AcquireImageTask.Result);
        }

        /// <summary>
        /// Only the acquisition settings are copied. OpticsSettings is set on this task but never
        /// read on the TEM path.
        /// </summary>
        private void PrepareAcquisitionSettings()
        {
            AcquireImageTask.AcquisitionSettings = AcquisitionSettings;
            AcquireImageTask.IntegrationCount = 1;
            AcquireImageTask.AcquisitionDescription = TaskDescription;
        }
    }
}
