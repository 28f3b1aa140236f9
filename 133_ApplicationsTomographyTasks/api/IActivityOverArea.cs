// Added: an activity that runs over one of the areas of a position, written from its callers.
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IActivityOverArea : ITask
    {
        int AreaIndex { get; set; }
    }
}
