using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>
    /// Offline acquisition that serves simulated bitmaps, with their metadata, for one beam type.
    /// </summary>
    internal class ImageAcquisitionBitmap : IBitmapAcquisition, IImageMetaDataProvider
    {
        private BeamType beamType;

        public ImageAcquisitionBitmap(BeamType beamType)
        {
            this.beamType = beamType;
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
        public AdornedBitmap AcquireImage(ImageGrabSettings grabSettings)
        {
            // Unlike the other acquisitions, simulation errors here are not wrapped in
            // SALImagingException or logged; they propagate as thrown.
            ThrowIfGrabSettingsInvalid(grabSettings);
                // The image and the metadata come from two separate simulation calls, made with
                // the same beam and settings.
                return new AdornedBitmap(
                    DataSimulation.GetImage(beamType, grabSettings).ToBitmap(),
                    DataSimulation.GetMetadata(beamType, grabSettings));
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
        public AdornedBitmap GetImage(ImageGetSettings getImageSettings)
        {
            // The live bitmap is always the electron image and carries null metadata, regardless
            // of the beam type or the settings. The cast picks the constructor overload that takes
            // IMetadataQuantified.
            return new AdornedBitmap(DataSimulation.GetElectronImage(), (IMetadataQuantified)null);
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
            // Unlike the other acquisitions, this one builds the memento from a stored resource
            // instead of the simulation default.
            return GetDummyMemento();
        }



        private Memento GetDummyMemento()
        {
            // The resource holds Base64 text of a serialized MementoItemCollection. Invalid Base64
            // throws FormatException, and a mismatched XML shape throws InvalidOperationException
            // from the serializer.
            var xml = Resource.MementoString;

            // A new serializer and stream are created on each call, so every caller receives a
            // memento deserialized from scratch.
            var serializer = new XmlSerializer(typeof(MementoItemCollection));
            var stream = new MemoryStream(Convert.FromBase64String(xml));
            return new Memento((MementoItemCollection)serializer.Deserialize(stream));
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
        public Bitmap GetBitmap(ImageGetSettings getImageSettings)
        {
            // The settings and the beam type are ignored; the electron image is always returned.
            return DataSimulation.GetElectronImage();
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
