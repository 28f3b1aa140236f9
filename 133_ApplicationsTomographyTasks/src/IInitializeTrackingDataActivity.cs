/*
 * Write-only activity contract that receives only the number of areas.
 */
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IInitializeTrackingDataActivity : ITask
    {
        int NumberOfAreas { set; }
    }
}
