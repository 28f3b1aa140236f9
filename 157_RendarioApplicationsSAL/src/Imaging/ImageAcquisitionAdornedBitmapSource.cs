/*
 * Serves as the adorned-bitmap acquisition front of one image data source: grabs, grab-to-file and
 * current-image reads are delegated to ImageAcquisitionBase, and this class adds metadata handling
 * and error translation on top. Every public method passes the same ImageAcquisitionBase state set
 * up by the constructor (session, data source, beam, object-model image source, configuration).
 * Failures leave the methods only as SALException or its subtypes, with non-SAL errors wrapped
 * into SALImagingException and logged before being rethrown.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using DataTypes = Rendario.Applications.SAL.SharedDataTypes;
using System.IO;
using Rendario.Common;
using Rendario.Applications.SAL.Superstructures;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Beams;
using Rendario.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;


namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Implements both the bitmap-source acquisition interface and the metadata provider, so one
    /// instance answers grabs and metadata queries for the same data source.
    /// </summary>
    class ImageAcquisitionAdornedBitmapSource : ImageAcquisitionBase, IAdornedBitmapSourceAcquisition, IImageMetaDataProvider
    {
        public ImageAcquisitionAdornedBitmapSource(ISessionInformation sessionInfo, ImageDataSourceBase internalDataSource, IBeam beam, OMObjectIImageDataSource objectModelImageDataSource, string imageSourceObjectModelObjectName, ISALConfiguration configuration)
            : base(sessionInfo, internalDataSource, beam, objectModelImageDataSource, imageSourceObjectModelObjectName, configuration)
        { }

        /// <summary>
        /// Grabs a new image after confirming a beam is set, then fills in the returned metadata
        /// before handing the bitmap source back.
        /// </summary>
        [MonitorInterface]
        public IAdornedBitmapSource AcquireImage(ImageGrabSettings grabSettings)
        {
            this.ThrowExceptionIfBeamIsNull();
            try
            {
                string serverVersion = (Microscope.GetMicroscopeInterface()).InstrumentServices.InstrumentInfo.ServerVersion;
                IMetadataQuantified metadataQuantified = null;
                IAdornedBitmapSource adornedBitmapSource = this.AcquireAdornedBitmapBase(grabSettings, out metadataQuantified); ;
                {
                    // The frame count requested in the grab settings is written into the metadata,
                    // so for NumberOfFrames = 4 the metadata reports FilterFrameCount 4.
                    metadataQuantified.BinaryResult.FilterFrameCount = grabSettings.NumberOfFrames;
                    adornedBitmapSource.Metadata = metadataQuantified;
                    adornedBitmapSource.IsValidRendarioImage = true;
                    return adornedBitmapSource;
                }
            }
            catch (SALException e)
            {
                // SAL errors keep their type and are only logged; any other exception is wrapped
                // below so callers see a single SAL exception family.
                SalLogger.LogException(e, "");
                throw;
            }
            catch (Exception general)
            {
                SALImagingException exception = new SALImagingException("Cannot grab image. The following error occurred:" + general.Message, general);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }
        /// <summary>
        /// Grabs straight to a file and returns only the metadata; the bitmap built by the base
        /// call is not returned.
        /// </summary>
        [MonitorInterface]
        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettingsFile)
        {
            this.ThrowExceptionIfBeamIsNull();
            try
            {
                // The name must be non-empty and end in .raw with any casing, so "scan.RAW" passes
                // while "scan.tif" and "" throw SALException.
                if (string.IsNullOrEmpty(grabSettingsFile.FileName))
                {
                    throw new SALException("Grab settings cannot have an empty file name.");
                }
                else if (!".raw".Equals(Path.GetExtension(grabSettingsFile.FileName), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new SALException("Custom file name needs to have .raw format");
                }

                IMetadataQuantified quantified;
                var bmp = this.AcquireAdornedBitmapBase(grabSettingsFile, out quantified);

                return quantified;
            }
            catch (SALException)
            {
                // SALExceptions, including the two validation errors above, are rethrown without
                // logging here, unlike the other AcquireImage overload.
                throw;
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot grab image. The following error occurred:" + e.Message, e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base validation, so it is
        /// reachable only through IAdornedBitmapSourceAcquisition.
        /// </summary>
        [MonitorInterface]
        IList<IValidationError> IAdornedBitmapSourceAcquisition.ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return base.ValidateGrabSettings(grabSettings);
        }

        [MonitorInterface]
        public IAdornedBitmapSource GetImage(ImageGetSettings getImageSettings)
        {
            try
            {
                // Reads the current image of the data source through the base class without
                // grabbing, and returns it without further changes.
                AdornedBitmapSource adornedBitmapSource = base.GetAdornedBitmapSourceWithoutContext(getImageSettings);

                var imageSource = this.objectModelImageDataSource.ImageSource;

                return adornedBitmapSource;
            }
            catch (SALException)
            {
                throw;
            }
            catch (Exception e)
            {
                SALImagingException exception = new SALImagingException("Cannot get image. The following error occurred:" + e.Message, e);
                SalLogger.LogException(exception, "");
                throw exception;
            }
        }
    }
}
