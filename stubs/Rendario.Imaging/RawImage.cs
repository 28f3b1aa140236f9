// Stand-in for RawImage of the outside mixed-mode imaging library: an image buffer with its size, encoding, bit depth and pixels.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Rendario.Imaging
{
    public class RawImage : IDisposable
    {
        public enum Encoding
        {
            UnsignedInt,
            SignedInt,
            Float,
            // Colour pixels: RGB with 8 or 16 bits a channel, 16-bit RGBA, and 8-bit BGRA and RGBA.
            Unorm,
            R16G16B16A16_Unorm,
            B8G8R8A8_Uint,
            R8G8B8A8_Uint,
            Uint = UnsignedInt,
            Int = SignedInt,
            Unsigned = UnsignedInt,
            Signed = SignedInt,
            // Grey-level names that callers use for unsigned integer pixels.
            Gray = UnsignedInt,
            Monochrome = UnsignedInt,
            // A complex pixel: a real and an imaginary float, 64 bits.
            COMPLEX_PAIR,
            // The library's own upper-case names.
            INTENSITY = UnsignedInt,
            FLOAT = Float
        }

        public enum Access
        {
            Read,
            Write,
            ReadWrite,
            All,
            WRITEABLE = Write,
            RWABLE = ReadWrite
        }

        // The pixels, row after row StrideY bytes apart, pinned so that accessors can hand out their address.
        private byte[] buffer;
        private GCHandle handle;

        /// <summary>
        /// The managed image of a raw image of the imaging type library: a copy of its pixels, read in place through
        /// its read accessor at the offset and strides that its descriptor gives (unsigned, signed and float pixels).
        /// </summary>
        public static RawImage FromIRawImage2(Rendario.Imaging.gen.IRawImage2 image)
        {
            var descriptor = image.Descriptor;
            Encoding encoding;
            switch (descriptor.get_Encoding(0))
            {
                case Rendario.Imaging.gen.RawImageEncoding.RawImage_Unsigned:
                    encoding = Encoding.UnsignedInt;
                    break;
                case Rendario.Imaging.gen.RawImageEncoding.RawImage_Signed:
                    encoding = Encoding.SignedInt;
                    break;
                case Rendario.Imaging.gen.RawImageEncoding.RawImage_Float:
                    encoding = Encoding.Float;
                    break;
                default:
                    throw new NotSupportedException($"A {descriptor.get_Encoding(0)} raw image can't be read here");
            }

            var copy = new RawImage(new Size(descriptor.Width, descriptor.Height), encoding, descriptor.Bits, Access.ReadWrite);
            var whole = new Rendario.Imaging.gen.tagRECT { left = 0, top = 0, right = descriptor.Width, bottom = descriptor.Height };
            IntPtr pixels = image.GetReadAccess(ref whole).Ptr(0) + descriptor.get_Offset(0);
            int bytesPerPixel = copy.Descriptor.BytesPerPixel;
            int strideX = descriptor.get_Stride_x(0);
            int strideY = descriptor.get_Stride_y(0);
            for (int y = 0; y < descriptor.Height; y++)
            {
                for (int x = 0; x < descriptor.Width; x++)
                {
                    Marshal.Copy(pixels + y * strideY + x * strideX, copy.buffer, y * copy.Descriptor.StrideY + x * bytesPerPixel, bytesPerPixel);
                }
            }

            return copy;
        }

        public RawImage(DescriptorData descriptor, Access access)
            : this(new Size(descriptor.Width, descriptor.Height), descriptor.Encoding, descriptor.Bits, access, descriptor.StrideY)
        {
        }

        public RawImage(int width, int height, Encoding encoding, int bits, Access access)
            : this(new Size(width, height), encoding, bits, access)
        {
        }

        public RawImage(Size size, Encoding encoding, int bits, Access access)
            : this(size, encoding, bits, access, 0)
        {
        }

        /// <summary>
        /// An image laid out as a serialized one was: pixels start at the offset (0 here), strideX
        /// bytes apart in a row (the pixel size here), rows strideY bytes apart.
        /// </summary>
        public RawImage(Size size, Encoding encoding, int bits, int offset, int strideX, int strideY, Access access)
            : this(size, encoding, bits, access, strideY)
        {
        }

        /// <summary>
        /// A copy of a 16-bit grey bitmap's pixels, as 16-bit unsigned pixels.
        /// </summary>
        public RawImage(Bitmap bitmap)
            : this(bitmap.Size, Encoding.UnsignedInt, 16, Access.ReadWrite)
        {
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format16bppGrayScale)
            {
                throw new NotSupportedException($"A {bitmap.PixelFormat} bitmap is not a 16-bit grey image.");
            }

            var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, buffer, y * Descriptor.StrideY, bitmap.Width * 2);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        private RawImage(Size size, Encoding encoding, int bits, Access access, int strideY)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), "An image has a positive width and height.");
            }

            bool colour = encoding > Encoding.Float && encoding != Encoding.COMPLEX_PAIR;
            if (bits <= 0 || bits > 64 || (encoding == Encoding.Float && bits != 32 && bits != 64) || (colour && bits % 8 != 0))
            {
                throw new ArgumentOutOfRangeException(nameof(bits), $"{bits} bits do not hold a {encoding} pixel.");
            }

            int bytesPerPixel = colour || encoding == Encoding.COMPLEX_PAIR ? bits / 8 : bits <= 8 ? 1 : bits <= 16 ? 2 : bits <= 32 ? 4 : 8;
            Descriptor = new RawImageDescriptor(size, encoding, bits, bytesPerPixel, Math.Max(strideY, size.Width * bytesPerPixel));
            buffer = new byte[Descriptor.StrideY * size.Height];
            handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        }

        ~RawImage()
        {
            Dispose();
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

        public RawImage.ReadAccessor<T> GetReadAccess<T>() where T : struct
        {
            return new RawImage.ReadAccessor<T>(this);
        }

        /// <summary>
        /// The read accessor under the name the library gives it inside RawImage.
        /// </summary>
        public class ReadAccessor<T> : Rendario.Imaging.ReadAccessor<T> where T : struct
        {
            internal ReadAccessor(RawImage image) : base(image)
            {
            }
        }

        /// <summary>
        /// The address of the pixel at (x, y), for pixels of several values (complex pairs).
        /// </summary>
        internal IntPtr PixelAddress(int x, int y)
        {
            if (x < 0 || y < 0 || x >= Size.Width || y >= Size.Height)
            {
                throw new IndexOutOfRangeException($"({x}, {y}) lies outside the {Size.Width} x {Size.Height} image.");
            }

            return Address + Descriptor.Offset + y * Descriptor.StrideY + x * Descriptor.BytesPerPixel;
        }

        public WriteAccessor<T> GetWriteAccess<T>() where T : struct
        {
            return new WriteAccessor<T>(this);
        }

        /// <summary>
        /// The address of the first byte of the pixel buffer.
        /// </summary>
        internal IntPtr Address => buffer != null ? handle.AddrOfPinnedObject() : throw new ObjectDisposedException(nameof(RawImage));

        /// <summary>Raised each time a writer has invalidated the image's pixels and released its write access (a live image's new frame).</summary>
        public event EventHandler<ImageUpdateEventArgs> ImageUpdate;

        public class ImageUpdateEventArgs : EventArgs
        {
        }

        internal void RaiseImageUpdate()
        {
            ImageUpdate?.Invoke(this, new ImageUpdateEventArgs());
        }

        /// <summary>A copy of the image with its own pixels, open for the given access.</summary>
        public RawImage Clone(Access access)
        {
            var copy = new RawImage(Size, Descriptor.Encoding, Descriptor.Bits, Descriptor.Offset, Descriptor.StrideX, Descriptor.StrideY, access);
            Array.Copy(buffer, copy.buffer, buffer.Length);
            return copy;
        }

        internal double this[int x, int y]
        {
            get
            {
                int at = Index(x, y);
                switch (Descriptor.Encoding)
                {
                    case Encoding.Float:
                        return Descriptor.Bits == 32 ? BitConverter.ToSingle(buffer, at) : BitConverter.ToDouble(buffer, at);
                    case Encoding.SignedInt:
                        long signed = 0;
                        for (int i = Descriptor.BytesPerPixel - 1; i >= 0; i--)
                        {
                            signed = (signed << 8) | buffer[at + i];
                        }

                        int shift = 64 - 8 * Descriptor.BytesPerPixel;
                        return (signed << shift) >> shift;
                    default:
                        ulong unsigned = 0;
                        for (int i = Descriptor.BytesPerPixel - 1; i >= 0; i--)
                        {
                            unsigned = (unsigned << 8) | buffer[at + i];
                        }

                        return unsigned;
                }
            }
            set
            {
                int at = Index(x, y);
                value = Descriptor.Fit(value);
                byte[] bytes = Descriptor.Encoding == Encoding.Float
                    ? (Descriptor.Bits == 32 ? BitConverter.GetBytes((float)value) : BitConverter.GetBytes(value))
                    : BitConverter.GetBytes(Descriptor.Encoding == Encoding.SignedInt ? (long)value : (long)(ulong)value);
                Array.Copy(bytes, 0, buffer, at, Descriptor.BytesPerPixel);
            }
        }

        private int Index(int x, int y)
        {
            if (buffer == null)
            {
                throw new ObjectDisposedException(nameof(RawImage));
            }

            if (Descriptor.Encoding > Encoding.Float)
            {
                throw new NotSupportedException($"A {Descriptor.Encoding} pixel holds several channels, not one value.");
            }

            if (x < 0 || y < 0 || x >= Size.Width || y >= Size.Height)
            {
                throw new IndexOutOfRangeException($"({x}, {y}) lies outside the {Size.Width} x {Size.Height} image.");
            }

            return Descriptor.Offset + y * Descriptor.StrideY + x * Descriptor.BytesPerPixel;
        }

        public void Dispose()
        {
            if (buffer != null)
            {
                handle.Free();
                buffer = null;
            }

            GC.SuppressFinalize(this);
        }
    }
}
