// Stand-in for OpenCvSharp.WpfExtensions' BitmapSourceConverter: turns a WPF bitmap into a Mat of its grey levels.
using System.Windows.Media.Imaging;
using Rendario.Imaging;

namespace OpenCvSharp.WpfExtensions
{
    /// <summary>
    /// Unlike the library, which keeps the source's channels, this always yields a one-channel grey
    /// Mat.
    /// </summary>
    public static class BitmapSourceConverter
    {
        public static Mat ToMat(this BitmapSource source)
        {
            using (RawImage image = source.ToRawImage())
            {
                var mat = new Mat(image.Size.Height, image.Size.Width, image.Descriptor.Bits);
                using (var read = image.GetReadAccess<double>())
                {
                    for (int row = 0; row < mat.Rows; row++)
                    {
                        for (int col = 0; col < mat.Cols; col++)
                        {
                            mat[row, col] = read[row, col];
                        }
                    }
                }

                return mat;
            }
        }
    }
}
