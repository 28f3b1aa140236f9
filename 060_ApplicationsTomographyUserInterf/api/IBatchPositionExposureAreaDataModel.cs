// Added: one exposure area of a batch position as a row of the multishot data grid, written from that grid and its XAML.
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public interface IBatchPositionExposureAreaDataModel
    {
        IBatchPositionDataModel PositionDataModel { get; }

        IPositionTemplateAreaModel TemplateAreaModel { get; }

        BatchPositionStatus PositionStatus { get; }

        /// <summary>
        /// The area's number among the position's exposures, from 1; 0 on a single-shot position.
        /// </summary>
        int ExposureNumber { get; }

        double Defocus { get; set; }

        string Comment { get; set; }
    }
}
