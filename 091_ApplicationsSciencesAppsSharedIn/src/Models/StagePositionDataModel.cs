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

        /// <summary>
        /// The inverse of moving the stage to a point on the image: the image's centre is where the stage stood when it
        /// was taken, x to the right and y up on the stage.
        /// </summary>
        public System.Windows.Point? ActualStagePosition
        {
            get
            {
                var image = ImageDataModel?.MicroscopeImage;
                var at = Position;
                if (image?.SpatialScale == null || at == null || !Rendario.Applications.Common.Omp.Interface.OmpFactory.IsInstrumentCreated)
                {
                    return null;
                }

                var stage = Rendario.Applications.Common.Omp.Interface.OmpFactory.Instrument.Column.Stage.Position;
                var pixelSize = image.SpatialScale.Value.PixelSize;
                return new System.Windows.Point(image.Size.Width / 2.0 + (stage.X - at.Value.X) / pixelSize.X,
                    image.Size.Height / 2.0 - (stage.Y - at.Value.Y) / pixelSize.Y);
            }
        }

        public void Dispose()
        {
            ImageDataModel = null;
        }
    }
}
