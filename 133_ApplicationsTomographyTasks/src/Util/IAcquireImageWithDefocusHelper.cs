/*
 * Helper contract that sets defocus and acquires through a given acquire image task, with separate
 * image and applied defocus values and a logging flag.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks.Util
{
    public interface IAcquireImageWithDefocusHelper
    {
        void SetDefocusAndAcquire(IAcquireImageTask acquireImageTask, double imageDefocus, double appliedDefocus, bool logToHm);
    }
}
