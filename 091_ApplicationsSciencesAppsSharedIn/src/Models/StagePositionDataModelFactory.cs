/*
 * Wraps each image data model in a new StagePositionDataModel that reads its stage position.
 */
namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    public class StagePositionDataModelFactory : IStagePositionDataModelFactory
    {
        public IStagePositionDataModel Create(IImageDataModel imageDataModel) => new StagePositionDataModel(imageDataModel);
    }
}
