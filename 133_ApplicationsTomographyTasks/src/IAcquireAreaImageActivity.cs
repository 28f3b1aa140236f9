/*
 * Activity contract taking an optional index of the area to image.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IAcquireAreaImageActivity : ITask
    {
        int? AreaIndex { get; set; }
    }
}
