// Added: the exposure areas of a batch position, as the batch positions data access and directory helper extensions take them.
using System.Collections.Generic;
using System.Linq;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public static class BatchPositionDataModelExtensions
    {
        /// <summary>
        /// The position's exposure areas in their order; the first is its primary one.
        /// </summary>
        public static IEnumerable<IPositionTemplateAreaModel> GetExposureTemplateAreas(this IBatchPositionDataModel batchPosition)
        {
            return batchPosition.TemplateAreas.Where(x => x.IsExposureArea());
        }
    }
}
