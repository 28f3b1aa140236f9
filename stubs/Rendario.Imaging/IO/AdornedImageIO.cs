// Stand-in for AdornedImageIO of the outside imaging library: writes an adorned image's pixels to a TIFF file.
namespace Rendario.Imaging.IO
{
    public static class AdornedImageIO
    {
        public static void Save(string fileName, AdornedImage image)
        {
            ImageFileWriter.Save(fileName, image.Image);
        }

        /// <summary>Writes an adorned image's or an adorned bitmap's pixels.</summary>
        public static void Save(string fileName, IMicroscopeImageQuantified image)
        {
            if (image is AdornedBitmap bitmap)
            {
                bitmap.Image.Save(fileName, System.Drawing.Imaging.ImageFormat.Tiff);
            }
            else
            {
                Save(fileName, (AdornedImage)image);
            }
        }
    }
}
