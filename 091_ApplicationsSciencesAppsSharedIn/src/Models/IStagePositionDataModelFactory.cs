namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// Makes the stage position data model of an image.
    /// </summary>
    public interface IStagePositionDataModelFactory
    {
        IStagePositionDataModel Create(IImageDataModel imageDataModel);
    }
}
