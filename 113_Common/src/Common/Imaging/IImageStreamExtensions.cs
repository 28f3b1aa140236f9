namespace Common.Imaging
{
    /// <summary>
    /// Class for containing extensions methods on the IImageStream object.
    /// </summary>
    public static class IImageStreamExtensions
    {
        /// <summary>
        /// Save the current state of the image, its metadata and associated stream information to file.
        /// </summary>
        /// <param name="image">The image to save to a file.</param>
        /// <param name="filePath">The full path to save the file.</param>
        /// <param name="format">The image format to save the image as.</param>
        /// <param name="jpegQuality">Quality of the JPEC to save, between 0 and 100 defaults to 90.</param>
        public static void Save(this IAdornedImageStream image, string filePath, ImageFormat format = ImageFormat.Tif, int jpegQuality = 90)
        {
            // The helper needs the raw bytes and cached metadata that only AdornedImageStream
            // holds, so the image is cast to that class.
            TiffHelper.UpdateMetadataInAdornedImageStreamAndSave(image as AdornedImageStream, filePath);
        }
    }
}
