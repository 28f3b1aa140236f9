using Common.Imaging;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Superstructures;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Imaging
{
    class ImageAcquisitionAdornedImageStreamSource : ImageAcquisitionBase, IAdornedImageStreamAcquisition, IImageMetaDataProvider
    {
        private IMicroscope microscope;
        public ImageAcquisitionAdornedImageStreamSource(Infrastructure.ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource, IBeam beam, OMObjectIImageDataSource objectModelImageDataSource, string imageSourceObjectModelObjectName, Infrastructure.ISALConfiguration configuration)
            : base(sessionInfo, internalDataSource, beam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        { }

        /// <summary>
        /// The bitmap-source acquisition of the data source this object was built for.
        /// </summary>
        internal IAdornedBitmapSourceAcquisition CreateIAdornedBitmapSourceAcquisition()
        {
            this.microscope = Microscope.GetMicroscopeInterface();
            return internalDataSource.AdornedBitmapSourceAcquisition;
        }

        [MonitorInterface]
        public IAdornedImageStream AcquireImage(ImageGrabSettings grabSettings)
        {
            // The bitmap result is converted to a stream, so any errors are those of the bitmap
            // acquisition path.
            return CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettings).ToAdornedImageStream();
        }

        [MonitorInterface]
        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettingsFile)
        {
            // Forwarded to this source's bitmap acquisition, which enforces the .raw file
            // rule.
            return CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettingsFile);
        }

        /// <summary>
        /// Validation uses this instance's own base settings.
        /// </summary>
        IList<IValidationError> IAdornedImageStreamAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return base.ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// Reads the current image from this source and converts it to a stream.
        /// </summary>
        public IAdornedImageStream GetImage(ImageGetSettings getImageSettings)
        {
           return CreateIAdornedBitmapSourceAcquisition().GetImage(getImageSettings).ToAdornedImageStream();
        }
    }
}
