// Stands in for the maker's algorithms library: reads the pixels of an intensity or float image as doubles.
using System;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Algorithms
{
    internal static class PixelReader
    {
        public static double[,] Read(RawImage image)
        {
            var size = image.Size;
            var values = new double[size.Height, size.Width];
            switch (image.Descriptor.Bits)
            {
                case 8:
                    using (var r = image.GetReadAccess<byte>()) Fill(values, (y, x) => r[y, x]);
                    break;
                case 16:
                    using (var r = image.GetReadAccess<ushort>()) Fill(values, (y, x) => r[y, x]);
                    break;
                case 32 when image.Descriptor.Encoding == RawImage.Encoding.FLOAT:
                    using (var r = image.GetReadAccess<float>()) Fill(values, (y, x) => r[y, x]);
                    break;
                case 32:
                    using (var r = image.GetReadAccess<uint>()) Fill(values, (y, x) => r[y, x]);
                    break;
                default:
                    throw new NotSupportedException($"{image.Descriptor.Bits} bit images are not supported");
            }
            return values;
        }

        private static void Fill(double[,] values, Func<int, int, double> read)
        {
            for (int y = 0; y < values.GetLength(0); y++)
                for (int x = 0; x < values.GetLength(1); x++)
                    values[y, x] = read(y, x);
        }
    }
}
