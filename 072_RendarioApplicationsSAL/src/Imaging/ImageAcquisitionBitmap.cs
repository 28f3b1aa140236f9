using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Imaging.Interfaces;
using Rendario.Common.Metadata;
using Rendario.Imaging;
using Rendario.XT.ViewServer.gen;
using static Rendario.Applications.SAL.ImageProcessing.ImageProcessor;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Manages image acquiring.
    /// </summary>
    /// <seealso cref="Rendario.Applications.SAL.Imaging.ImageAcquisitionBase" />
    internal class ImageAcquisitionBitmap : ImageAcquisitionBase, IBitmapAcquisition, IImageMetaDataProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageAcquisitionBitmap" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="internalDataSource">The ImageDataSource in the SAL configuration that triggered the acquisition.</param>
        /// <param name="beam">The beam.</param>
        /// <param name="objectModelImageDataSource">ImageDataSource interface in the Microscope Control Object Model.</param>
        /// <param name="imageSourceObjectModelObjectName">
        /// The image source object model object name. This has meaning only if <paramref name="objectModelImageDataSource" />.<see cref="OMObjectIImageDataSource.SourceType" />
        /// is Medipix (<see cref="BeamType.Medipix" />).
        /// </param>
        /// <param name="configuration">The configuration.</param>
        public ImageAcquisitionBitmap(ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource, Beams.IBeam beam, OMObjectIImageDataSource objectModelImageDataSource,
                                string imageSourceObjectModelObjectName, ISALConfiguration configuration)
            : base(sessionInfo, internalDataSource, beam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        {
        }

        /// <summary>
        /// Acquires an image and returns as Bitmap.
        /// </summary>
        /// <param name="grabSettings">The image settings.</param>
        /// <returns>
        /// Bitmap containing the acquired image.
        /// </returns>
        /// <exception cref="Rendario.Applications.SAL.Infrastructure.SALMicroscopeException">Cannot grab image. The following error occurred: … or
        /// Cannot grab image. The following error occurred: …
        /// </exception>
        public AdornedBitmap AcquireImage(ImageGrabSettings grabSettings)
        {
            // Checked before the try block, so a missing beam surfaces as whatever this throws
            // rather than being rewrapped as a grab failure below.
            ThrowExceptionIfBeamIsNull();

            try
            {
                // Grab settings are passed on twice: once to drive the acquisition and again to
                // check the resulting image's imaging parameters against them.
                AdornedImage grabbedImage = AcquireImageBase(grabSettings);

                return CreateAdornedBitmap(grabbedImage, grabSettings);
            }
            catch (SALException)
            {
                //dont need to log SALException because it has already been logged
                throw;
            }
            catch (Exception exception)
            {
                // Any non-SAL failure is wrapped once and logged here, so callers only ever see
                // SAL exceptions and each failure is logged a single time. The original message is
                // appended with no separating space.
                var salException = new SALImagingException("Cannot grab image. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IBitmapAcquisition.ValidateGrabSettings"/>.
        /// </summary>
        IList<IValidationError> IBitmapAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// Gets the last image that was trasfered into the ImageDataObject.
        /// </summary>
        /// <param name="getImageSettings">The settings for image acquisition.</param>
        /// <exception cref="Rendario.Applications.SAL.Infrastructure.SALMicroscopeException">Cannot get image. The following error occurred: … or
        /// Cannot get image. The following error occurred: …
        /// </exception>
        /// <returns>
        /// Bitmap - the image.
        /// </returns>
        public Bitmap GetBitmap(ImageGetSettings getImageSettings)
        {
            Bitmap bitmap = null;
            try
            {
                // Returns the last transferred image without its context; the same call and flag
                // are used by GetImage so both methods read the image the same way.
                var adornedImage = GetImageWithoutContext(getImageSettings, true);

                // Only the pixel data is returned here; metadata carried by the adorned image is
                // dropped. Unlike GetImage, no imaging-parameter check is made on this path.
                bitmap = adornedImage.Image.ToBitmap();
            }
            catch (SALException)
            {
                //dont need to log SALException because it has already been logged
                throw;
            }
            catch (Exception exception)
            {
                // Same wrapping rule as AcquireImage: non-SAL exceptions become a logged imaging
                // error that keeps the original as the inner exception.
                var salException = new SALImagingException("Cannot get image. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException);
                throw salException;
            }

            return bitmap;
        }

        /// <summary>
        /// Gets the last image that was trasfered into the ImageDataObject.
        /// </summary>
        /// <param name="getImageSettings">The settings for image acquisition.</param>
        /// <exception cref="Rendario.Applications.SAL.Infrastructure.SALMicroscopeException">Cannot get image. The following error occurred: … or
        /// Cannot get image. The following error occurred: …
        /// </exception>
        /// <returns>
        /// AdornedBitmap - the grabbed image.
        /// </returns>
        public AdornedBitmap GetImage(ImageGetSettings getImageSettings)
        {
            try
            {
                var adornedImage = GetImageWithoutContext(getImageSettings, true);

                // No grab settings are passed, so the parameter check runs with null settings for
                // images that were fetched rather than grabbed.
                return CreateAdornedBitmap(adornedImage);
            }
            catch (SALException)
            {
                //dont need to log SALException because it has already been logged
                throw;
            }
            catch (Exception exception)
            {
                var salException = new SALImagingException("Cannot get image. The following error occurred:" + exception.Message, exception);
                SalLogger.LogException(salException);
                throw salException;
            }
        }

        /// <summary>
        /// grabSettings is null when called from GetImage; CheckForMatchingImagingParameters
        /// receives that null as is.
        /// </summary>
        private AdornedBitmap CreateAdornedBitmap(AdornedImage image, ImageGrabSettings grabSettings = null)
        {
            // The bitmap carries the image's metadata, context and INI metadata so clients get
            // both pixels and imaging parameters in one object.
            var bitmap = new AdornedBitmap(image.Image.ToBitmap(), image.Metadata, image.Context, image.MetadataAsINI);

            // The check runs after the bitmap is built because it reads the quantified imaging
            // values through the bitmap itself; the cast requires AdornedBitmap to implement
            // IMicroscopeImageQuantified or it throws here.
            CheckForMatchingImagingParameters(grabSettings, (IMicroscopeImageQuantified)bitmap);

            return bitmap;
        }
    }
}
