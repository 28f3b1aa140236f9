using System;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    public static class TaskExecutionServiceExtensions
    {
        /// <summary>
        /// Sets the optics as a step that the caller runs (a task runs it as its sub-task, so that it can be stopped
        /// or paused before it).
        /// </summary>
        public static void SetOptics(this ITaskExecutionService service, Optics optics, double attempts, Action<Action> runStep)
        {
            runStep(() => service.SetOptics(optics, attempts));
        }

        /// <summary>
        /// Gives an image taken from the live camera frames the microscope data that an acquisition under the given
        /// settings gives it.
        /// </summary>
        public static void FillMetaData(this ITaskExecutionService taskExecutionService, Acquisition acquisition, MicroscopeImage image)
        {
            new FillMetadataTask(acquisition, image).Execute();
        }
    }
}
