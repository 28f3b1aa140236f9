using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Offline acquisition that serves simulated adorned and raw images for one beam type.
    /// </summary>
    internal class ImageAcquisitionAdornedImage : IAdornedImageAcquisition, IImageMetaDataProvider
    {
        private BeamType beamType;
        /// <summary>
        /// Built from the simulated electron image when each instance is created, whatever beam
        /// type is passed to the constructor.
        /// </summary>
        private RawImage rendarioElectronRawImage = new RawImage(DataSimulation.GetElectronImage());

        public ImageAcquisitionAdornedImage(BeamType beam)
        {
            beamType = beam;
        }

        /// <summary>
        /// Grabs an image from the imaging system.
        /// </summary>
        /// <param name="grabSettings">
        /// Grab settings. Controls the properties of the resulting RawImage.
        /// </param>
        /// <returns>An encapsulated image.</returns>
        /// <exception cref="SALImagingException">
        /// The specific implementation of this functions should throw Unknown in the case where no specific error
        /// handling is possible or exists for the given error condition.
        /// </exception>
        /// <exception cref="WrongHardwareException">
        /// This exception type is thrown in the case where the hardware cannot be found that is required
        /// to perform the imaging function specified by this interface.
        /// </exception>
        public AdornedImage AcquireImage(ImageGrabSettings grabSettings)
        {
            // Validation stays outside the try block, so its SALImagingException reaches the
            // caller without being re-wrapped.
            ThrowIfGrabSettingsInvalid(grabSettings);
            try
            {
                return DataSimulation.GetAdornedImage(beamType, grabSettings);
            }
            catch (Exception ex)
            {
                var convEx = new SALImagingException("Cannot grab image", ex);
                SalLogger.LogException(convEx, "");
                throw convEx;
            }
        }

        /// <summary>Validates the grab settings; no metadata is produced by this overload.</summary>
        /// <param name="grabSettings">
        /// Grab settings. Contains the name of the file.
        /// </param>
        /// <returns>Always null.</returns>
        /// <exception cref="SALImagingException">
        /// Thrown when the grab settings are invalid.
        /// </exception>
        public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettings)
        {
            // Invalid settings still throw here, even though a valid call produces no metadata.
            ThrowIfGrabSettingsInvalid(grabSettings);
            // The try block contains only a return of null, so the catch below cannot run in this
            // overload.
            try
            {
                // this overload of the method is not appropriate for AAIS as there is no way to return RawImage and metadata. 
                return null;
            }
            catch (Exception ex)
            {
                var convEx = new SALImagingException("Cannot grab image", ex);
                SalLogger.LogException(convEx, "");
                throw convEx;
            }
        }
        /// <summary>
        /// Grabbing an image to disk is not supported by this module.
        /// </summary>
        /// <param name="grabSettings">The grab settings.</param>
        public void AcquireDiskImage(ImageGrabSettingsFile grabSettings)
        {
            // Always throws; callers must not route disk grabs to this module.
            throw new NotSupportedException("Acquiring an image to disk is not supported.");
        }

        /// <summary>
        /// This method is used to validate the Image grab settings.
        /// </summary>
        /// <param name="grabSettings">The ImageGrab settings</param>
        /// <remarks>
        /// Return Empty list for no validation errors that satisfy the specified settings.
        /// </remarks>
        /// <returns>Returns a list of validation errors, if any.</returns>
        public IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return DataSimulation.ValidateGrabSettings(grabSettings);
        }

        /// <summary>
        /// Perform a transient image grab.
        /// </summary>
        /// <remarks>
        /// Used for live images.
        /// </remarks>
        /// <param name="getImageSettings">
        /// Settings used to control how the transient image should be grabbed.
        /// </param>
        /// <returns>An encapsulated image.</returns>
        /// <exception cref="SALImagingException">
        /// The specific implementation of this functions should throw Unknown in the case where no specific error
        /// handling is possible or exists for the given error condition.
        /// </exception>
        /// <exception cref="WrongHardwareException">
        /// This exception type is thrown in the case where the hardware cannot be found that is required
        /// to perform the imaging function specified by this interface.
        /// </exception>
        public AdornedImage GetImage(ImageGetSettings getImageSettings)
        {
            // The settings are ignored; the live image depends only on the beam type.
            return DataSimulation.GetAdornedImage(beamType);
        }

        public RawImage GetRawImage(ImageGetSettings getImageSettings)
        {
            // The settings are ignored, and this returns the same simulated data as both
            // GetRawImageCopy overloads.
            return DataSimulation.GetImage(beamType);
        }

        public RawImage GetRawImageCopy()
        {
            return DataSimulation.GetImage(beamType);
        }

        public RawImage GetRawImageCopy(ImageGetSettings getImageSettings)
        {
            return DataSimulation.GetImage(beamType);
        }

        // this overload of the method is not appropriate for DataStackIS as there is no way to use RawImage and metadata.
        public AdornedImage CreateAdornedImage(RawImage rawImage, System.Drawing.Rectangle reducedArea, ImageGrabSettings grabSettings = null)
        {
            try
            {
                // grabSettings defaults to null, and it is passed through unvalidated in that
                // case.
                return DataSimulation.GetAdornedImage(beamType, grabSettings);
            }
            catch (Exception ex)
            {
                var convEx = new SALImagingException("Cannot grab image", ex);
                SalLogger.LogException(convEx, "");
                throw convEx;
            }
        }


        /// <summary>
        /// Gets the Memento of the current image context.
        /// </summary>
        /// <returns>The current memento object.</returns>
        /// <exception cref="SALImagingException">
        /// The specific implementation of this functions should throw Unknown in the case where no specific error
        /// handling is possible or exists for the given error condition.
        /// </exception>
        /// <exception cref="WrongHardwareException">
        /// This exception type is thrown in the case where the hardware cannot be found that is required
        /// to perform the imaging function specified by this interface.
        /// </exception>
        public Memento GetCurrentImageContext()
        {
            return DataSimulation.GetDefaultMemento();
        }

        /// <summary>
        /// Obtains a INI type image context containing a snapshot of the parameters
        /// used to acquire the current live image.
        /// </summary>
        /// <returns>An INI string describing the image context.</returns>
        public string GetCurrentImageContextAsIni()
        {
            return Resource.MementoAsStringForINI;
        }

        /// <summary>
        /// Obtains a metadata type image context containing a snapshot of the parameters
        /// used to acquire the current live image.
        /// </summary>
        /// <returns>A MetadataStore object.</returns>
        public IMetadataQuantified GetCurrentImageContextAsMetadata()
        {
            // A fresh metadata object with a new Guid is built on each call, so two calls never
            // return the same identity.
            return new MetadataQuantified(new CoreQuantified(Guid.NewGuid(), new byte[3], string.Empty, string.Empty));
        }

        /// <summary>
        /// This method is to validate if the grab setting are valid.
        /// </summary>
        /// <param name="grabSettings">The ImageGrab settings</param>
        private void ThrowIfGrabSettingsInvalid(ImageGrabSettings grabSettings)
        {
            var errors = ValidateGrabSettings(grabSettings);
            // Any single validation error fails the grab, and all messages are joined into one
            // exception text.
            if (errors.Count > 0)
            {
                throw new SALImagingException("Image grab settings are invalid:" + Environment.NewLine + ValidationErrorListExtensions.ConcatErrorMessages(errors));
            }
        }
    }
}
