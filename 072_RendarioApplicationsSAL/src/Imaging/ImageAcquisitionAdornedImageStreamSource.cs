/*
 * Serves images as adorned image streams by handing each call to the adorned bitmap source
 * acquisition of the data source it was built with, then converting the result. Every public call
 * fetches that acquisition again through CreateIAdornedBitmapSourceAcquisition, which also
 * refreshes the cached microscope interface. Error wrapping, logging and the grab-to-file name
 * checks all happen in the delegated acquisition, not here.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Common.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Stream-based acquisition that delegates to the bitmap-source acquisition of its own data
    /// source.
    /// </summary>
    internal class ImageAcquisitionAdornedImageStreamSource : ImageAcquisitionBase, IAdornedImageStreamAcquisition, IImageMetaDataProvider
    {
        /// <summary>
        /// Assigned on every call to CreateIAdornedBitmapSourceAcquisition and null until the first
        /// such call.
        /// </summary>
        IMicroscope microscope;

        public ImageAcquisitionAdornedImageStreamSource(ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource, IBeam beam, OMObjectIImageDataSource objectModelImageDataSource, string imageSourceObjectModelObjectName, ISALConfiguration configuration)
            : base(sessionInfo, internalDataSource, beam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        { }

        /// <summary>
        /// The bitmap-source acquisition of the data source this object was built for.
        /// </summary>
        internal IAdornedBitmapSourceAcquisition CreateIAdornedBitmapSourceAcquisition()
        {
            microscope = Rendario.Applications.SAL.Microscope.GetMicroscopeInterface();
            return internalDataSource.AdornedBitmapSourceAcquisition;
        }

        public IAdornedImageStream AcquireImage(ImageGrabSettings grabSettings)
        {
            // The cast requires the delegated acquisition to return an AdornedBitmapSource; any
            // other implementation makes the cast throw InvalidCastException before the conversion
            // runs.
            return AdornedBitmapSourceConversions.ToAdornedImageStream((AdornedBitmapSource)CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettings));
        }

        /// <summary>
        /// Returns the metadata from the data source's grab-to-file call unchanged.
        /// </summary>
        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettingsFile)
        {
            return CreateIAdornedBitmapSourceAcquisition().AcquireImage(grabSettingsFile);
        }

        /// <summary>
        /// Validation runs on this object's inherited rules, not on the delegated acquisition.
        /// </summary>
        IList<IValidationError> IAdornedImageStreamAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return ValidateGrabSettings(grabSettings);
        }

        public IAdornedImageStream GetImage(ImageGetSettings getImageSettings)
        {
            // Uses the same cast and conversion as the grab overload, so the same
            // InvalidCastException rule applies.
            return AdornedBitmapSourceConversions.ToAdornedImageStream((AdornedBitmapSource)CreateIAdornedBitmapSourceAcquisition().GetImage(getImageSettings));
        }
    }
}
