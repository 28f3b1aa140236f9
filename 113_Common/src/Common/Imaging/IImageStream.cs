using System.IO;

namespace Common.Imaging
{
    /// <summary>
    /// All object that implement this most have a way of moving between, disk (file), stream, string and .net object representation
    /// </summary>
    public interface IImageStream
    {
        /// <summary>
        /// Creates a Readable <see cref="Stream" /> from the  <see cref="IImageStream" /> object.
        /// </summary>
        /// <returns>A <see cref="Stream" /> containing the image data.</returns>
        System.IO.Stream ToStream();

        /// <summary>
        /// Writes the  <see cref="IImageStream" /> to a base64 encoded string.
        /// </summary>
        /// <returns>A <see cref="string" /> containing a base64 encoded representation of the image data..</returns>
        string ToBase64String();

    }

}
