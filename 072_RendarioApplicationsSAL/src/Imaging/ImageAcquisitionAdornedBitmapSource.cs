/*
 * Acquires images for one data source as adorned bitmap sources, using the grab helpers inherited
 * from ImageAcquisitionBase. A grab to memory returns the bitmap with its quantified metadata
 * attached and marked as a valid image. A grab to file checks the target name and returns only the
 * metadata. Reading an image goes through GetAdornedBitmapSourceWithoutContext and skips the beam
 * check that the grab methods make. All three methods pass SALException through unchanged and wrap
 * any other exception in a SALImagingException that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using Rendario.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Applications.SAL.Imaging
{
    internal class ImageAcquisitionAdornedBitmapSource : ImageAcquisitionBase, IAdornedBitmapSourceAcquisition, IImageMetaDataProvider
    {
        public ImageAcquisitionAdornedBitmapSource(ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource, IBeam beam, OMObjectIImageDataSource objectModelImageDataSource, string imageSourceObjectModelObjectName, ISALConfiguration configuration)
            : base(sessionInfo, internalDataSource, beam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        {}

        public IAdornedBitmapSource AcquireImage(ImageGrabSettings grabSettings)
        {
            // This check runs before the try block, so whatever it throws is neither wrapped nor
            // logged here.
            ThrowExceptionIfBeamIsNull();
           
            try
            {
                var serverVersion = Microscope.GetMicroscopeInterface().InstrumentServices.InstrumentInfo.ServerVersion;
                IMetadataQuantified resultMetadata;
                var result = AcquireAdornedBitmapBase(grabSettings, out resultMetadata);
                // The requested frame count is copied into the metadata's binary result as
                // FilterFrameCount before the metadata is attached to the image.
                resultMetadata.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                result.Metadata = resultMetadata;
                ((IIsValidRendarioImage)result).IsValidRendarioImage = true;

                return result;
            }
            catch (SALException salException)
            {
                // SAL exceptions are logged and then rethrown with a bare throw, which keeps their
                // type and stack trace.
                Rendario.Applications.SAL.SalLogger.LogException(salException);
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure is wrapped, with its message appended to the fixed prefix, and
                // logged before it is thrown.
                SALImagingException salImagingException = new SALImagingException("Cannot grab image. The following error occurred:" + exception.Message, exception);

                Rendario.Applications.SAL.SalLogger.LogException(salImagingException);
                throw salImagingException;
            }
        }

        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettingsFile)
        {
            ThrowExceptionIfBeamIsNull();
            try
            {
                // Both name checks throw SALException inside the try, so the catch below rethrows
                // them without wrapping or logging.
                if (string.IsNullOrEmpty(grabSettingsFile.FileName))
                {
                    throw new SALException("Grab settings cannot have an empty file name.");
                }
                
                // GetExtension returns the last extension with its dot, compared without regard to
                // case: "scan.RAW" passes, while "scan.tif" and a name with no extension fail.
                if (!string.Equals(".raw", System.IO.Path.GetExtension(grabSettingsFile.FileName), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new SALException("Custom file name needs to have .raw format");
                }

                IMetadataQuantified metadata;
                // The bitmap produced by the grab is thrown away; callers of this overload get
                // only the metadata.
                var unusedResult = AcquireAdornedBitmapBase(grabSettingsFile, out metadata);

                return metadata;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception exception)
            {
                SALImagingException salImagingException = new SALImagingException("Cannot grab image. The following error occurred:" + exception.Message, exception);

                Rendario.Applications.SAL.SalLogger.LogException(salImagingException);
                throw salImagingException;
            }
        }

        /// <summary>
        /// The interface member delegates to the base class validation unchanged.
        /// </summary>
        IList<IValidationError> IAdornedBitmapSourceAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return ValidateGrabSettings(grabSettings);
        }

        public IAdornedBitmapSource GetImage(ImageGetSettings getImageSettings)
        {
            try
            {
                // Unlike the grab methods, no beam check is made before reading.
                var result = GetAdornedBitmapSourceWithoutContext(getImageSettings);
                var currentImageSource = objectModelImageDataSource.ImageSource;
                
                return result;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception e)
            {
                var salImagingException = new SALImagingException("Cannot get image. The following error occurred:" + e.Message, e);
                Rendario.Applications.SAL.SalLogger.LogException(salImagingException);
                throw salImagingException;
            }
        }
    }

}
