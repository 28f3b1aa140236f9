/*
 * Creates the manual interrupt task that matches the instrument's current imaging mode. It first
 * builds the pause message, adding a rod direction hint only in helical, non-batch sessions. It
 * then wires an acquisition task, a tilt axis metadata wrapper and a pause task into a TEM or STEM
 * interrupt task. The caller's interrupt event object is handed to that task, so user requests
 * reach it.
 */
using Applications.Tomography.Tasks.AcquireImage;
using Applications.Tomography.Tasks.Data;
using Applications.Tomography.Tasks.Util;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Manual
{
    public class ManualInterruptTaskFactory : IManualInterruptTaskFactory
    {
        public IManualInterruptTask CreateManualInterruptTask(ITomoActivityServices tomoActivityServices, ITomoActivityData tomoActivityData, string pauseMessage, IManualInterruptEvent manualInterruptEvent)
        {
            // The hint stays empty unless helical mode is on and batch mode is off. A null
            // tomoActivityData skips the check here but is still passed on to the STEM task
            // unchanged.
            string rotationDirectionMessage = "";
            if (tomoActivityData != null && tomoActivityData.SessionParameters.HelicalMode && !tomoActivityData.SessionParameters.BatchMode)
            {
                rotationDirectionMessage = Resources.DragDotToMarkRodDirection;
            }

            // pauseMessage is a format string whose {0} placeholder receives the hint; for
            // example, a helical session without batch mode fills {0} with the rod direction text,
            // and any other session fills it with an empty string. A message with no placeholder
            // comes out unchanged, while one containing {1} or higher throws FormatException.
            string pauseUntilNotificationMessage = string.Format(pauseMessage, rotationDirectionMessage);

            // Any mode other than TEM falls into the STEM branch; no separate STEM check is made
            // here.
            return tomoActivityServices.InstrumentSettings.IsInstrumentInTemMode()
                ? CreateTemManualInterruptTask(pauseUntilNotificationMessage, manualInterruptEvent, tomoActivityServices)
                : CreateStemManualInterruptTask(pauseUntilNotificationMessage, manualInterruptEvent, tomoActivityServices, tomoActivityData);
        }

        private IManualInterruptTask CreateTemManualInterruptTask(string pauseMessage, IManualInterruptEvent manualInterruptEvent, ITomoActivityServices tomoActivityServices)
        {
            // Simulation images are allowed and automatic column valve handling is turned off for
            // these user-driven acquisitions; the STEM path uses the same options.
            IAcquireImageTask acquireImageTask = tomoActivityServices.AcquireImageTaskFactory.CreateAcquireImageTask(options =>
                                                                                                                         {
                                                                                                                             options.AllowSimulationImages = true;
                                                                                                                             options.AutomateColumnValves = false;
                                                                                                                         });

            var tomoAcquireTemImageTask = new TomoAcquireTemImageTask(acquireImageTask, tomoActivityServices.TiltAxisMetadataCalculator);

            // Each call makes its own pause task, so the message is fixed when the task is
            // created.
            var shouldBePausedTask = new ShouldBePausedTask(pauseMessage);
            return new ManualTemInterruptTask(tomoActivityServices.AcquireImageWithDefocusHelper, tomoAcquireTemImageTask, manualInterruptEvent, shouldBePausedTask);
        }

        private IManualInterruptTask CreateStemManualInterruptTask(string pauseMessage, IManualInterruptEvent manualInterruptEvent, ITomoActivityServices tomoActivityServices, ITomoActivityData tomoActivityData)
        {
            IAcquireStemImageTask acquireImageTask = tomoActivityServices.AcquireImageTaskFactory.CreateAcquireStemImageTask(options =>
                                                                                                                             {
                                                                                                                                 options.AllowSimulationImages = true;
                                                                                                                                 options.AutomateColumnValves = false;
                                                                                                                             });

            // STEM uses the dynamic focus wrapper. ManualStemInterruptTask fills its dynamic focus
            // settings on each acquisition from the session's parameters.
            var tomoAcquireStemImageTask = new TomoAcquireStemImageWithDynamicFocusTask(acquireImageTask, tomoActivityServices.DynamicFocusFactory, tomoActivityServices.TiltAxisMetadataCalculator);

            var shouldBePausedTask = new ShouldBePausedTask(pauseMessage);
            // The STEM task keeps tomoActivityData and dereferences it on every acquisition, so it
            // must not be null on this path.
            return new ManualStemInterruptTask(tomoAcquireStemImageTask, manualInterruptEvent, shouldBePausedTask, tomoActivityData);
        }
    }
}
