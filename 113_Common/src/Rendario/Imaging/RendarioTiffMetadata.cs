namespace Rendario.Imaging
{
    /// <summary>
    /// Small class to store metadata read from a Rendario Tiff (regardless of metadata version)
    /// </summary>
    internal class RendarioTiffMetadata
    {
        /// <summary>
        /// The unmodifed original metadata string that was read from the Rendario Tiff Metadata tag,
        /// regardless of the version of the metadata.
        /// </summary>
        public string XmlString { get; set; }

        /// <summary>
        /// The unmodifed original metadata string that was read from the Rendario Tiff Context Metadata tag.
        /// </summary>
        public string XtString { get; set; }

        /// <summary>
        /// Whether the TIFF image was verified to be a valid RENDARIO image.
        /// </summary>
        public bool IsValidRendarioImage { get; set; }
    }
}
