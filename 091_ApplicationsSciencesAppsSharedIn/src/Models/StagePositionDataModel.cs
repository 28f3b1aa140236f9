namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// The stage position that goes with an image a screen shows: the position the image was taken at.
    /// </summary>
    public class StagePositionDataModel : IStagePositionDataModel
    {
        public StagePositionDataModel(IImageDataModel imageDataModel)
        {
            ImageDataModel = imageDataModel;
        }

        public IImageDataModel ImageDataModel { get; private set; }

        public Rendario.SharedObjects.StagePosition? Position => ImageDataModel?.MicroscopeImage?.MicroscopeData?.Stage?.Position;

        public void Dispose()
        {
            ImageDataModel = null;
        }
    }
}
