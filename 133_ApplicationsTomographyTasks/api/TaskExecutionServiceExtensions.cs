// Added: the microscope data of an image that the continuous acquisition takes from the live camera frames, as an
// acquisition under the given settings gives it (the task library's FillMetadataTask).
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Services
{
    public static class TaskExecutionServiceExtensions
    {
        public static void FillMetaData(this ITaskExecutionService taskExecutionService, Acquisition acquisition, MicroscopeImage image)
        {
            new FillMetadataTask(acquisition, image).Execute();
        }
    }
}
