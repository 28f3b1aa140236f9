// Stand-in for the descriptor of the outside imaging library's RawImage: size, encoding, bit depth, buffer layout, and the values a pixel can hold.
using System;
using System.Drawing;

namespace Rendario.Imaging
{
    public class RawImageDescriptor
    {
        internal RawImageDescriptor(Size size, RawImage.Encoding encoding, int bits, int bytesPerPixel, int strideY)
        {
            Size = size;
            Encoding = encoding;
            Bits = bits;
            BytesPerPixel = bytesPerPixel;
            StrideY = strideY;
        }

        public Size Size { get; }

        public int Width => Size.Width;

        public int Height => Size.Height;

        public RawImage.Encoding Encoding { get; }

        public int Bits { get; }

        /// <summary>
        /// The bytes from one pixel to the next in a row.
        /// </summary>
        public int StrideX => BytesPerPixel;

        /// <summary>
        /// The bytes from one row to the next, at least a row's pixels.
        /// </summary>
        public int StrideY { get; }

        /// <summary>
        /// The bytes before the first pixel in the buffer.
        /// </summary>
        public int Offset => 0;

        internal int BytesPerPixel { get; }

        /// <summary>
        /// The value that a pixel of this encoding stores for the given value: integers round and saturate.
        /// </summary>
        internal double Fit(double value)
        {
            switch (Encoding)
            {
                case RawImage.Encoding.UnsignedInt:
                    return Math.Min(Math.Max(Math.Round(value, MidpointRounding.AwayFromZero), 0.0), Math.Pow(2, Bits) - 1);
                case RawImage.Encoding.SignedInt:
                    return Math.Min(Math.Max(Math.Round(value, MidpointRounding.AwayFromZero), -Math.Pow(2, Bits - 1)), Math.Pow(2, Bits - 1) - 1);
                default:
                    return Bits == 32 ? (float)value : value;
            }
        }
    }
}
