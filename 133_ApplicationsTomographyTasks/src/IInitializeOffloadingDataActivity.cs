/*
 * Write-only activity contract that receives the names of the exposure areas before it runs.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Tasks;
using Applications.Tomography.Tasks.Data;

namespace Applications.Tomography.Tasks
{
    public interface IInitializeOffloadingDataActivity : ITask
    {
        IReadOnlyCollection<string> ExposureAreasNames { set; }
    }
}
