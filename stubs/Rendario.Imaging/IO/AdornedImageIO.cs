// Stand-in for AdornedImageIO of the outside imaging library: writes an adorned image's pixels to a TIFF file.
namespace Rendario.Imaging.IO
{
    public static class AdornedImageIO
    {
        public static void Save(string fileName, AdornedImage image)
        {
            ImageFileWriter.Save(fileName, image.Image);
        }
    }
}
