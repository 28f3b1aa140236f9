// Added: one exposure area of a batch position as a row of the multishot data grid, written from that grid and its XAML.
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    /// <summary>
    /// Defocus and comment are those of the exposure area itself.
    /// </summary>
    public class BatchPositionExposureAreaDataModel : IBatchPositionExposureAreaDataModel
    {
        public BatchPositionExposureAreaDataModel(IBatchPositionDataModel positionDataModel, IPositionTemplateAreaModel templateAreaModel, int exposureNumber)
        {
            PositionDataModel = positionDataModel;
            TemplateAreaModel = templateAreaModel;
            ExposureNumber = exposureNumber;
        }

        public IBatchPositionDataModel PositionDataModel { get; }

        public IPositionTemplateAreaModel TemplateAreaModel { get; }

        public BatchPositionStatus PositionStatus => PositionDataModel.Status;

        public int ExposureNumber { get; }

        public double Defocus
        {
            get => TemplateAreaModel.Defocus;
            set => TemplateAreaModel.Defocus = value;
        }

        public string Comment
        {
            get => TemplateAreaModel.Comment;
            set => TemplateAreaModel.Comment = value;
        }
    }
}
