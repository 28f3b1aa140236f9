// Stand-in for IAdornedBitmapSource of the outside Rendario imaging library: a displayable bitmap together with the metadata it was taken with.
using System.Windows.Media.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    public interface IAdornedBitmapSource
    {
        BitmapSource Image { get; }

        /// <summary>
        /// The pixels, row by row: one byte a pixel for up to 8 bits, two (little-endian) for up to 16, four for float pixels.
        /// Writing them changes the bitmap.
        /// </summary>
        byte[] PixelData { get; }

        IMetadataQuantified Metadata { get; set; }

        string ContextAsString { get; set; }

        void Save(string fileName);
    }
}
