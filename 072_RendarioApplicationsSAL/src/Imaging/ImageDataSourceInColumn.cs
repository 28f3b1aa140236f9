/*
 * Builds an in-column image data source that owns one object-model data source object and four
 * acquisition front ends (bitmap, adorned image, adorned bitmap source and adorned image stream).
 * All four share that object-model object, the beam and the configuration.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Applications.SAL.Beams;
using Raw = Rendario.Imaging.RawImage;

namespace Rendario.Applications.SAL.Imaging
{
    internal class ImageDataSourceInColumn : ImageDataSourceBase, IImageDataSourceInColumn
    {
        internal ImageDataSourceInColumn(ISessionInformation sessionInfo, BeamType imagingSourceType, string imageSourceObjectModelObjectName, IBeam dataSourceBeam, ISALConfiguration configuration)
        {                   
            this.ImagingSourceType = imagingSourceType;
            this.beam = dataSourceBeam;
            this.SessionInformation = sessionInfo;
            // Created before the acquisitions because each of them is handed this same instance.
            // Passing this lets the stream acquisition reach AdornedBitmapSourceAcquisition when
            // it is called.
            this.objectModelImageDataSource = new OMObjectIImageDataSource(sessionInfo, imageSourceObjectModelObjectName);
            this.BitmapAcquisition = new ImageAcquisitionBitmap(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedImageAcquisition = new ImageAcquisitionAdornedImage(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedBitmapSourceAcquisition = new ImageAcquisitionAdornedBitmapSource(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
            this.AdornedImageStreamAcquisition = new ImageAcquisitionAdornedImageStreamSource(sessionInfo, this, dataSourceBeam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration);
        }

        /// <summary>
        /// Hides the base member with new, so code that holds an ImageDataSourceBase reference
        /// reads the base version rather than this object-model availability.
        /// </summary>
        public new bool IsAvailable
        {
            get
            {
                return this.objectModelImageDataSource.IsAvailable;
            }
        }

    }
}
