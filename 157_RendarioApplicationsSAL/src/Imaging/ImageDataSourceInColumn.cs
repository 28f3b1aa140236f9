/*
 * Builds an in-column image data source from a session, beam type, beam and object-model object
 * name. The constructor creates one object-model image source and hands it to the four acquisition
 * front ends (bitmap, adorned image, adorned bitmap source, adorned image stream), so all of them
 * act on the same underlying object. Each front end also receives this instance as its internal
 * data source.
 */
using Rendario.Applications.SAL.Imaging;
using Rendario.Common;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Imaging
{
    class ImageDataSourceInColumn : ImageDataSourceBase, IImageDataSourceInColumn
    {
        /// <summary>
        /// Passing this as internal data source lets ImageAcquisitionAdornedImageStreamSource reach
        /// AdornedBitmapSourceAcquisition, so the bitmap acquisition must be created before any
        /// stream call is made.
        /// </summary>
        internal ImageDataSourceInColumn(ISessionInformation sessionInfo, BeamType imagingSourceType, string imageSourceObjectModelObjectName, IBeam dataSourceBeam, ISALConfiguration configuration)
        {
            this.ImagingSourceType = imagingSourceType;
            beam = dataSourceBeam;
            this.SessionInformation = sessionInfo;
            this.objectModelImageDataSource = new OMObjectIImageDataSource(sessionInfo, imageSourceObjectModelObjectName);
            
            this.BitmapAcquisition = new ImageAcquisitionBitmap(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedImageAcquisition = new ImageAcquisitionAdornedImage(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedBitmapSourceAcquisition = new ImageAcquisitionAdornedBitmapSource(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedImageStreamAcquisition = new ImageAcquisitionAdornedImageStreamSource(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
        }

        public bool IsAvailable
        {
            // Availability is taken straight from the shared object-model image source on each
            // read.
            get { return this.objectModelImageDataSource.IsAvailable; }
        }
    }
}
