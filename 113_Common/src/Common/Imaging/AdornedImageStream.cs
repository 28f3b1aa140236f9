using System;
using System.IO;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Common.Imaging
{
    /// <summary>
    /// Defines an image stream that contains a queriable metadata information.
    /// </summary>
    public class AdornedImageStream : IAdornedImageStream
    {
        internal byte[] imageData;
        internal string cachedMetadata = null;

        /// <summary>
        /// The string representaton of the context (mini-SEM etc). Currently this is unparsed, for future support purposes
        /// </summary>
        public string ContextAsString { get; set; }

        /// <summary>
        /// The metadata as a .Net object.
        /// </summary>
        public IMetadataQuantified Metadata { get; set; }

        /// <summary>
        /// Validates the image stream
        /// </summary>
        public bool IsValidImage { get; internal set; }

        /// <summary>
        /// Creates an Adorned Image Stream given the full path to a Rendario TIFF image.
        /// </summary>
        /// <param name="filePath">The full path to the image.</param>
        /// <param name="format">The image format.</param>
        public AdornedImageStream(string filePath, ImageFormat format = ImageFormat.Tif)
        {
            // The raw bytes are kept because every later save or update copies pixel rows out of
            // them. Data that is not TIFF throws here.
            this.imageData = File.ReadAllBytes(filePath);
            var image = TiffHelper.ConvertByteArrayToAdornedImageStream(this.imageData);
            // The base64 of the metadata text as read is cached. Save and update compare against
            // it and skip rewriting when nothing changed.
            this.cachedMetadata = image.cachedMetadata;
            this.Metadata = image.Metadata;
            this.IsValidImage = image.IsValidImage;
            this.ContextAsString = image.ContextAsString;
        }

        /// <summary>
        /// Creates an empty instance that is filled in by the TIFF helper.
        /// </summary>
        internal AdornedImageStream()
        {
        }

        /// <summary>
        /// Create a new fully initialized <see cref="AdornedImageStream"/> from <paramref name="stream" />. This copies the data out of the stream to create a new image.
        /// </summary>
        /// <param name="stream">An initialized memory stream containing a valid byte[]</param>
        public AdornedImageStream(MemoryStream stream)
        {
            // ToArray copies the whole buffer regardless of Position, so later writes to the
            // caller's stream do not affect this image.
            this.imageData = stream.ToArray();
            var image = TiffHelper.ConvertByteArrayToAdornedImageStream(this.imageData);
            this.cachedMetadata = image.cachedMetadata;
            this.Metadata = image.Metadata;
            this.IsValidImage = image.IsValidImage;
            this.ContextAsString = image.ContextAsString;
        }
        /// <summary>
        /// Create a new fully initialized <see cref="AdornedImageStream"/> from <paramref name="stringBase64" /><para></para> This copies the data out of the string to create a new image.
        /// </summary>
        /// <param name="stringBase64">a base64 encoded string for a valid image.</param>
        public AdornedImageStream(string stringBase64)
        {
            // FromBase64String throws FormatException for input that is not valid base64.
            this.imageData = Convert.FromBase64String(stringBase64);
            var image = TiffHelper.ConvertByteArrayToAdornedImageStream(this.imageData);
            this.cachedMetadata = image.cachedMetadata;
            this.Metadata = image.Metadata;
            this.IsValidImage = image.IsValidImage;
            this.ContextAsString = image.ContextAsString;
        }

        /// <summary>
        /// Save the current state of the image, its metadata and associated stream information to file.
        /// </summary>
        /// <param name="filePath">The full path to save the file.</param>
        /// <param name="format">The image format to save the image as.</param>
        /// <param name="jpegQuality">Quality of the JPEC to save, between 0 and 100 defaults to 90.</param>
        public void Save(string filePath, ImageFormat format = ImageFormat.Tif, int jpegQuality = 90)
        {
            // The original bytes are written unchanged unless Metadata serializes to something
            // other than the cached text.
            TiffHelper.UpdateMetadataInAdornedImageStreamAndSave(this, filePath);
        }

        /// <summary>
        /// Writes the Adorned image stream to a base64 encoded string.<para></para>This allows you benefit from the same format guarantees you get with the Rendario Image Stream interfaces, without managing the details of the image data such as the file path, etc.
        /// </summary>
        /// <returns>A base64 string containing the image data from the Adorned image Stream.</returns>
        /// <remarks>Calls are equivalent to Convert.ToBase64String(iAdornedImageStream.ToStream().ToArray())</remarks>
        public string ToBase64String()
        {
            // imageData must be rewritten first, or the returned string would still carry the
            // metadata as it was loaded.
            TiffHelper.UpdateMetadataInAdornedImageStream(this);
            return Convert.ToBase64String(imageData);
        }

        /// <summary>
        /// Creates a Readable <see cref="Stream" /> from the In memory <see cref="IAdornedImageStream" />.
        /// </summary>
        /// <returns>A <see cref="Stream" /> containing the image data.</returns>
        public Stream ToStream()
        {
            TiffHelper.UpdateMetadataInAdornedImageStream(this);
            // Pending metadata edits are written into imageData before it is wrapped, so readers
            // see the current metadata.
            return new MemoryStream(imageData);
        }
    }

}
