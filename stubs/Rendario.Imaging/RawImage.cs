// Stand-in for RawImage of the outside mixed-mode imaging library: an image buffer with its size, encoding, bit depth and pixels.
using System;
using System.Drawing;

namespace Rendario.Imaging
{
    public class RawImage : IDisposable
    {
        public enum Encoding
        {
            UnsignedInt,
            SignedInt,
            Float,
            Unsigned = UnsignedInt,
            Signed = SignedInt,
            // Grey-level names that callers use for unsigned integer pixels.
            Gray = UnsignedInt,
            Monochrome = UnsignedInt
        }

        public enum Access
        {
            Read,
            Write,
            ReadWrite,
            All
        }

        private double[] pixels;

        /// <summary>
        /// The managed image of a raw image of the imaging type library. That image lives in the imaging server, which
        /// is not here, so its pixels can't be reached and the call fails.
        /// </summary>
        public static RawImage FromIRawImage2(Rendario.Imaging.gen.IRawImage2 image)
        {
            throw new NotSupportedException("The imaging server's raw image can't be read here");
        }

        public RawImage(DescriptorData descriptor, Access access)
            : this(new Size(descriptor.Width, descriptor.Height), descriptor.Encoding, descriptor.Bits, access)
        {
        }

        public RawImage(int width, int height, Encoding encoding, int bits, Access access)
            : this(new Size(width, height), encoding, bits, access)
        {
        }

        public RawImage(Size size, Encoding encoding, int bits, Access access)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), "An image has a positive width and height.");
            }

            if (bits <= 0 || bits > 64 || (encoding == Encoding.Float && bits != 32 && bits != 64))
            {
                throw new ArgumentOutOfRangeException(nameof(bits), $"{bits} bits do not hold a {encoding} pixel.");
            }

            Descriptor = new RawImageDescriptor(size, encoding, bits);
            pixels = new double[size.Width * size.Height];
        }

        public RawImageDescriptor Descriptor { get; }

        /// <summary>
        /// The layout that a new image is made from: size, encoding, bit depth and the strides of the buffer it is read from.
        /// </summary>
        public class DescriptorData
        {
            public DescriptorData()
            {
            }

            public DescriptorData(Size size, int bits, Encoding encoding)
            {
                Width = size.Width;
                Height = size.Height;
                Bits = bits;
                Encoding = encoding;
            }

            public Size Size => new Size(Width, Height);

            public int Width { get; set; }

            public int Height { get; set; }

            public Encoding Encoding { get; set; }

            public int Bits { get; set; }

            public int StrideX { get; set; }

            public int StrideY { get; set; }
        }

        public Size Size => Descriptor.Size;

        public ReadAccessor<T> GetReadAccess<T>() where T : struct
        {
            return new ReadAccessor<T>(this);
        }

        public WriteAccessor<T> GetWriteAccess<T>() where T : struct
        {
            return new WriteAccessor<T>(this);
        }

        /// <summary>A copy of the image with its own pixels, open for the given access.</summary>
        public RawImage Clone(Access access)
        {
            var copy = new RawImage(Size, Descriptor.Encoding, Descriptor.Bits, access);
            Array.Copy(Pixels, copy.pixels, Pixels.Length);
            return copy;
        }

        internal double this[int x, int y]
        {
            get { return Pixels[y * Size.Width + x]; }
            set { Pixels[y * Size.Width + x] = Descriptor.Fit(value); }
        }

        private double[] Pixels => pixels ?? throw new ObjectDisposedException(nameof(RawImage));

        public void Dispose()
        {
            pixels = null;
        }
    }
}
