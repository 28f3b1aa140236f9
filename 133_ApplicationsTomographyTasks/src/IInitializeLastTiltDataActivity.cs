/*
 * Write-only activity contract. Callers set the last tilt data type, position name, number of
 * areas and exposure template areas before running it.
 */
using System.Collections.Generic;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.Tasks.Data;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.Tasks
{
    public interface IInitializeLastTiltDataActivity : ITask
    {
        LastTiltDataType LastTiltDataType { set; }

        string PositionName { set; }

        int NumberOfAreas { set; }

        IReadOnlyCollection<IPositionTemplateArea> ExposureTemplateAreas { set; }
    }
}
