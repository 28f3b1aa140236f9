/*
 * Acquires and reads images for one data source on top of ImageAcquisitionBase, and wraps raw
 * images with a memento and stage metadata into adorned images. The acquire methods call
 * ThrowExceptionIfBeamIsNull before the base grab. They and the copy methods let SAL exceptions
 * pass unchanged and turn any other exception into a logged imaging exception. The multi-source
 * grab uses GetRawImageCopy with settings to read frames and CreateAdornedImage to finish each
 * result.
 */
namespace Rendario.Applications.SAL.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Applications.SAL.Instrument;

    using IMetadataQuantified =
        Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified;

    using AdornedImage = Rendario.Imaging.AdornedImage;
	using MetadataQuantified = Rendario.Common.Metadata.MetadataQuantified;

    /// <summary>
    /// Adds the beam check, exception wrapping and adorned-image assembly to the base class
    /// behaviour; every constructor argument goes to the base unchanged.
    /// </summary>
    internal class ImageAcquisitionAdornedImage : ImageAcquisitionBase, IAdornedImageAcquisition, IImageMetaDataProvider
    {
        public ImageAcquisitionAdornedImage(
            ISessionInformation sessionInfo,
            ImageDataSourceBase internalDataSource,
            Beams.IBeam beam,
            OMObjectIImageDataSource objectModelImageDataSource,
            string imageSourceObjectModelObjectName,
			ISALConfiguration configuration)
            : base(
                sessionInfo,
                internalDataSource,
                beam,
                objectModelImageDataSource,
                imageSourceObjectModelObjectName,
                configuration)
        {
        }

        /// <summary>
        /// SAL exceptions from the base grab pass through as they are. Any other exception becomes
        /// an imaging exception with the original as its inner exception, and is logged and then
        /// thrown.
        /// </summary>
        public AdornedImage AcquireImage(ImageGrabSettings grabSettings)
        {
            this.ThrowExceptionIfBeamIsNull();
            try
            {
                return this.AcquireImageBase(grabSettings);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception error)
            {
                var exception = new SALImagingException("Cannot grab image. The following error occurred:" + error.Message, error);
                SalLogger.LogException(exception, string.Empty);
                throw exception;
            }
        }

        /// <summary>
        /// Uses the same checks and wrapping as the in-memory grab, but calls the disk variant of
        /// the base grab and returns nothing.
        /// </summary>
        public void AcquireDiskImage(ImageGrabSettingsFile grabSettings)
        {
            this.ThrowExceptionIfBeamIsNull();
            try
            {
                this.AcquireDiskImageBase(grabSettings);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception error)
            {
                var exception = new SALImagingException("Cannot grab image. The following error occurred:" + error.Message, error);
                SalLogger.LogException(exception, string.Empty);
                throw exception;
            }
        }

        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettings)
        {
            this.ThrowExceptionIfBeamIsNull();
            try
            {
                // The file-name check sits inside the try block, and because SALException is
                // rethrown unchanged, the caller sees this message rather than a wrapped one.
                if (string.IsNullOrEmpty(grabSettings.FileName))
                {
                    throw new SALException("Grab settings cannot have an empty file name.");
                }
                // Only the metadata of the grabbed adorned image is returned.
                return this.AcquireImageBase(grabSettings).Metadata;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception error)
            {
                var exception = new SALImagingException("Cannot grab image. The following error occurred:" + error.Message, error);
                SalLogger.LogException(exception, string.Empty);
                throw exception;
            }
        }

        IList<IValidationError> IAdornedImageAcquisition.ValidateGrabSettings(
            ImageGrabSettings grabSettings)
        {
            return this.ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// GetImage and GetRawImage have no try block, so whatever the base methods throw reaches
        /// the caller unwrapped.
        /// </summary>
        public AdornedImage GetImage(ImageGetSettings getImageSettings)
        {
            return this.GetImageWithoutContext(getImageSettings, true);
        }

        public Rendario.Imaging.RawImage GetRawImage(ImageGetSettings getImageSettings)
        {
            return this.GetRawImageWithoutContext(getImageSettings, true);
        }

        /// <summary>
        /// Reads a copy straight from the object-model data source with no get settings, unlike the
        /// overload below.
        /// </summary>
        public Rendario.Imaging.RawImage GetRawImageCopy()
        {
            try
            {
                return this.objectModelImageDataSource.GetImageCopy();
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception error)
            {
                var exception = new SALImagingException("Cannot get image. The following error occurred:" + error.Message, error);
                SalLogger.LogException(exception, string.Empty);
                throw exception;
            }
        }

        public Rendario.Imaging.RawImage GetRawImageCopy(ImageGetSettings getImageSettings)
        {
            try
            {
                return this.GetImageCopyWithoutContext(getImageSettings);
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception error)
            {
                var exception = new SALImagingException("Cannot get image. The following error occurred:" + error.Message, error);
                SalLogger.LogException(exception, string.Empty);
                throw exception;
            }
        }

        public Rendario.Imaging.AdornedImage CreateAdornedImage(Rendario.Imaging.RawImage rawImage, Rectangle reducedArea, ImageGrabSettings grabSettings = null)
        {
            var extOpticsMode = string.Empty;
            Rendario.Imaging.Memento memento;

            // GetCurrentMemento fills the optics mode string and the memento through out
            // parameters and returns the stage metadata, so the empty-string start value is always
            // replaced.
            IMetadataQuantified stageMetadata = GetCurrentMemento(out extOpticsMode, out memento, reducedArea, grabSettings, rawImage);

            var adornedImage = new AdornedImage(rawImage, memento, stageMetadata, extOpticsMode)
            {
                IsValidRendarioImage = true
            };

			// The parameter check runs on the finished image and may receive null settings, which
			// is the default when no grab settings are passed.
			this.CheckForMatchingImagingParameters(grabSettings,adornedImage);

			return adornedImage;
        }


    }
}
