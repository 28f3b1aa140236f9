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
        /// Re-resolves the microscope's active data source on every call, so stream calls go to
        /// whichever source is active at that moment, not necessarily this one.
        /// </summary>
        internal IAdornedBitmapSourceAcquisition CreateIAdornedBitmapSourceAcquisition()
        {
            this.microscope = Microscope.GetMicroscopeInterface();
            return microscope.Imaging.ImageDataSourceManager.GetActiveImageDataSource().AdornedBitmapSourceAcquisition;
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
            // Forwarded to the active source's bitmap acquisition, which enforces the .raw file
            // rule.
            return CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettingsFile);
        }

        /// <summary>
        /// Validation uses this instance's own base settings, not those of the active data source.
        /// </summary>
        IList<IValidationError> IAdornedImageStreamAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return base.ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// Reads the current image from the active source and converts it to a stream.
        /// </summary>
        public IAdornedImageStream GetImage(ImageGetSettings getImageSettings)
        {
           return CreateIAdornedBitmapSourceAcquisition().GetImage(getImageSettings).ToAdornedImageStream();
        }
    }
}
