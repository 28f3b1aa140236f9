using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Common.Imaging
{
    /// <summary>
    /// Represents an image that have some metadata associated with it.
    /// </summary>
    public interface IAdornedImageStream : IImageStream, IIsValidImage
    {
        /// <summary>
        /// Gives access to the Objectified version of the metadata.
        /// </summary>
        IMetadataQuantified Metadata { get; set; } 
    }
}
