using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;
using System.IO;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Offline acquisition that serves simulated adorned bitmap sources for one beam type. Every
    /// image and validation result comes from DataSimulation, so no hardware is touched.
    /// </summary>
    internal class ImageAcquisitionAdornedBitmapSource : IAdornedBitmapSourceAcquisition, IImageMetaDataProvider
    {
        /// <summary>
        /// Fixed at construction and passed to every DataSimulation call, so one instance always
        /// simulates the same beam.
        /// </summary>
        private BeamType beamType;

        public ImageAcquisitionAdornedBitmapSource(BeamType beam)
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
        public IAdornedBitmapSource AcquireImage(ImageGrabSettings grabSettings)
        {
            // Validation runs outside the try block, so invalid settings surface as the
            // SALImagingException built here rather than being wrapped a second time as "Cannot
            // grab image".
            ThrowIfGrabSettingsInvalid(grabSettings);
            try
            {
                // Any failure while simulating is wrapped and logged before it is rethrown, so
                // callers only ever see SALImagingException from this step.
                return DataSimulation.GetAdornedBitmapSource(beamType, grabSettings);
            }
            catch (Exception ex)
            {
                var convEx = new SALImagingException("Cannot grab image", ex);
                SalLogger.LogException(convEx, "");
                throw convEx;
            }
        }

		/// <summary>Grabs an image and returns its metadata.</summary>
		/// <param name="grabSettings">
		/// Grab settings. Contains the name of the file, which must have the ".raw" extension.
		/// </param>
		/// <exception cref="SALImagingException">
		/// This function may throw an exception of type SALImagingException or its
		/// corresponding subtypes.
		/// </exception>
		/// <exception cref="SALException">Thrown when the file name is empty, does not have the ".raw" extension,
		/// or the grab settings are invalid.</exception>
		public IMetadataQuantified AcquireImage(ImageGrabSettingsFile grabSettings)
		{
			try
			{
                // The file name is checked before the generic validation, so an empty name or
                // wrong extension is reported as SALException even if other settings are also
                // invalid.
                if (string.IsNullOrEmpty(grabSettings.FileName))
                {
                    throw new SALException("Grab settings cannot have an empty file name.");
                }
                // The comparison ignores case, so "scan.RAW" passes. A name with no extension
                // yields an empty extension and is rejected.
                if (!string.Equals(".raw", Path.GetExtension(grabSettings.FileName), StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new SALException("Custom file name needs to have .raw format");
                }
                ThrowIfGrabSettingsInvalid(grabSettings);
				// The file settings are passed on as the base ImageGrabSettings type, and only the
				// metadata of the simulated image is returned; nothing is written to the file
				// name.
				return DataSimulation.GetAdornedBitmapSource(beamType, grabSettings as ImageGrabSettings).Metadata;
			}
			catch (SALException)
			{
				// SALException from the checks above, and SALImagingException from validation, are
				// rethrown unchanged so they are not wrapped or logged as generic failures.
				throw;
			}
			catch (Exception ex)
			{
				// Unlike the other overload, the inner message is appended to the outer one, so it
				// stays visible where only the top message is shown.
				var convEx = new SALImagingException("Cannot grab image. The following error occurred:" + ex.Message, ex);
				SalLogger.LogException(convEx, "");
				throw convEx;
			}
		}
		/// <summary>
		/// This method is used to validate the Image grab settings.
		/// </summary>
		/// <param name="grabSettings">The grab settings.</param>
		/// <returns>Returns a list of validation errors, if any.</returns>
		public IList<IValidationError> ValidateGrabSettings(ImageGrabSettings grabSettings)
        {
            return DataSimulation.ValidateGrabSettings(grabSettings);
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
        public IAdornedBitmapSource GetImage(ImageGetSettings getImageSettings)
        {
            // The settings are ignored; the live image depends only on the beam type.
            return DataSimulation.GetAdornedBitmapSource(beamType);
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
        /// Throws an exception if the grab settings are invalid or return.
        /// </summary>
        /// <param name="grabSettings">The grab settings from SAL client (i.e. application).</param>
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
