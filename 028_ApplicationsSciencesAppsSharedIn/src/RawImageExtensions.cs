/*
 * Reads RawImage pixel data for inspection and display. GetPixel formats one sample as
 * invariant-culture text. GetReadIntPtr and GetWriteIntPtr pick a typed accessor from the
 * descriptor's encoding and bit depth to reach the raw buffer. ToBitmapSource hands that buffer to
 * a frozen WPF BitmapSource, using the private PixelFormat mapping to describe it. ToBytes copies
 * the buffer into a managed array so ToBitmapSource can reorder color channels without changing
 * the image. Each method throws NotSupportedException for any encoding or bit depth it does not
 * list.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using Rendario.Imaging;
using static System.String;

namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>
    /// Extension class for a <see cref="RawImage"/>
    /// </summary>
    public static class RawImageExtensions
    {
        /// <summary>
        /// Used as the resolution on both axes; at 96 dpi one image pixel is one device-independent
        /// unit, so a 640x480 image displays as 640x480 units.
        /// </summary>
        private const double DefaultDpi = 96.0;

        /// <summary>
        /// Gets the pixel at the given position in the image.
        /// </summary>
        /// <param name="image">The image from which we need to get the value from.</param>
        /// <param name="x">The position in rows</param>
        /// <param name="y">The position in columns</param>
        /// <returns>The pixel value at the given position or null in case of invalid x and y coordinates.</returns>
        public static string GetPixel(this RawImage image, int x, int y)
        {
            // x is checked against the width and y against the height, so x is the column and y
            // the row; for a 640x480 image, x = 640 or y = 480 returns null, while (639, 479)
            // reads the last pixel.
            if (x >= image.Size.Width || y >= image.Size.Height)
            {
                return null; 
            }

            // The accessor's element type must match the stored sample type, so encoding and bit
            // depth together pick the generic argument: Uint and Int accept 8, 16 and 32 bits, and
            // Float accepts 32 and 64.
            switch (image.Descriptor.Encoding)
            {
                case RawImage.Encoding.Uint:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            // The using block disposes the accessor, so the value is read and
                            // turned into text before the block is left.
                            using (var readAccessor = image.GetReadAccess<byte>())
                            {
                                // Accessors are indexed row first, hence [y, x].
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        case 16:
                            using (var readAccessor = image.GetReadAccess<ushort>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        case 32:
                            using (var readAccessor = image.GetReadAccess<uint>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        default:
                            throw new NotSupportedException("Unsupported pixel format");
                    }

                // Signed samples keep their sign in the text, so an 8-bit value of -3 returns "-3"
                // rather than 253.
                case RawImage.Encoding.Int:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            using (var readAccessor = image.GetReadAccess<sbyte>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        case 16:
                            using (var readAccessor = image.GetReadAccess<short>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        case 32:
                            using (var readAccessor = image.GetReadAccess<int>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        default:
                            throw new NotSupportedException("Unsupported pixel format");
                    }

                case RawImage.Encoding.Float:
                    switch (image.Descriptor.Bits)
                    {
                        case 32:
                            using (var readAccessor = image.GetReadAccess<float>())
                            {
                                var value = readAccessor[y, x];
                                // InvariantCulture keeps the text independent of the user's
                                // locale; a value of 1.5 is always written with a period, never a
                                // comma.
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        // 64-bit floats can be read here, though GetReadIntPtr and PixelFormat,
                        // and so ToBitmapSource, accept only 32-bit floats.
                        case 64:
                            using (var readAccessor = image.GetReadAccess<double>())
                            {
                                var value = readAccessor[y, x];
                                return value.ToString(CultureInfo.InvariantCulture);
                            }
                        default:
                            throw new NotSupportedException("Unsupported pixel format");
                    }
 
                // Color encodings such as R8G8B8A8_Uint have no single sample value and end up
                // here.
                default:
                    throw new NotSupportedException("Image format not supported");
            }
        }

        /// <summary>
        /// Converts the provided <see cref="RawImage"/> into a <see cref="BitmapSource"/>.
        /// </summary>
        /// <param name="image">The <see cref="RawImage"/> to convert.</param>
        /// <returns>A <see cref="BitmapSource"/> representing the provided <see cref="RawImage"/>.</returns>
        public static BitmapSource ToBitmapSource(this RawImage image)
        {
            // Only 32-bit R8G8B8A8 data takes this path. Red and blue are swapped in a copy so the
            // bytes match the Bgra32 format that PixelFormat reports for this encoding.
            if (image.Descriptor.Encoding == RawImage.Encoding.R8G8B8A8_Uint && image.Descriptor.Bits == 32)
            {
                // ToBytes returns a new array, so the swap below leaves the RawImage's own data
                // unchanged.
                var pixels = image.ToBytes();
                for (var row = 0; row < image.Size.Height; row++)
                {
                    // Only Width pixels per row are visited, so any padding bytes between Width *
                    // 4 and StrideY stay as copied.
                    for (var col = 0; col < image.Size.Width; col++)
                    {
                        // StrideY is the byte length of one row and each pixel is 4 bytes. With a
                        // StrideY of 16, the pixel at row 1, column 2 starts at 16 + 2 * 4 = 24,
                        // and bytes 24 and 26 are exchanged.
                        var i = row * image.Descriptor.StrideY + col * 4;
                        var red = pixels[i];
                        pixels[i] = pixels[i + 2];
                        pixels[i + 2] = red;
                    }
                }

                // This overload reads from the managed array and takes StrideY as the stride, so
                // row padding stays in step with the data.
                var swapped = BitmapSource.Create(image.Size.Width,
                    image.Size.Height,
                    DefaultDpi,
                    DefaultDpi,
                    image.PixelFormat(),
                    null,
                    pixels,
                    image.Descriptor.StrideY);
                // Freezing makes the bitmap read-only, so it can be used from threads other than
                // the one that created it.
                swapped.Freeze();
                return swapped;
            }

            // Other encodings go to WPF straight from the image buffer. PixelFormat is evaluated
            // before GetReadIntPtr, so an encoding it cannot map throws before any pointer is
            // taken. The buffer size given is Height * StrideY; for example, 480 rows of 1280
            // bytes is 614,400 bytes. No palette is passed, which suits the non-indexed formats
            // PixelFormat returns.
            var bitmapSource = BitmapSource.Create(image.Size.Width,
                image.Size.Height,
                DefaultDpi,
                DefaultDpi,
                image.PixelFormat(),
                null,
                image.GetReadIntPtr(),
                image.Size.Height * image.Descriptor.StrideY,
                image.Descriptor.StrideY);

            bitmapSource.Freeze();
            return bitmapSource;
        }

        /// <summary>
        /// Copies Height * StrideY bytes from the pointer, row padding included; 480 rows with a
        /// stride of 2,560 bytes give a 1,228,800-byte array. It throws for any encoding
        /// GetReadIntPtr rejects.
        /// </summary>
        public static byte[] ToBytes(this RawImage image)
        {
            var ptr = image.GetReadIntPtr();
            var result = new byte[image.Size.Height * image.Descriptor.StrideY];
            Marshal.Copy(ptr, result, 0, image.Size.Height * image.Descriptor.StrideY);

            return result;
        }

        /// <summary>
        /// Gets an instance of the data pointer
        /// </summary>
        /// <param name="image">The <see cref="RawImage"/> to get the <see cref="IntPtr"/> from</param>
        /// <returns>An instance of the <see cref="IntPtr"/> to the data of the <see cref="RawImage"/></returns>
        public static IntPtr GetReadIntPtr(this RawImage image)
        {
            // The descriptor's offset is handed to the accessor's Ptr, and the returned pointer is
            // what ToBytes and ToBitmapSource read from.
            var offset = image.Descriptor.Offset;
            // Only the pointer is returned, so each case just picks the accessor type with the
            // stored sample's width and signedness.
            switch (image.Descriptor.Encoding)
            {
                case RawImage.Encoding.Uint:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            using (var readAccessor = image.GetReadAccess<byte>())
                                return readAccessor.Ptr(offset);
                        case 16:
                            using (var readAccessor = image.GetReadAccess<ushort>())
                                return readAccessor.Ptr(offset);
                        case 32:
                            using (var readAccessor = image.GetReadAccess<uint>())
                                return readAccessor.Ptr(offset);
                        default:
                            throw new NotSupportedException("Number of bits of image is not supported");
                    }
                case RawImage.Encoding.Int:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            using (var readAccessor = image.GetReadAccess<sbyte>())
                                return readAccessor.Ptr(offset);
                        case 16:
                            using (var readAccessor = image.GetReadAccess<short>())
                                return readAccessor.Ptr(offset);
                        case 32:
                            using (var readAccessor = image.GetReadAccess<int>())
                                return readAccessor.Ptr(offset);
                        default:
                            throw new NotSupportedException("Number of bits of image is not supported");
                    }
                // Only 32-bit floats are accepted here; a 64-bit float image throws.
                case RawImage.Encoding.Float:
                    if (image.Descriptor.Bits == 32)
                        using (var readAccessor = image.GetReadAccess<float>())
                            return readAccessor.Ptr(offset);
                    throw new NotSupportedException("Number of bits of image is not supported");
                // The four packed color encodings share one accessor typed as
                // System.Drawing.Color, whatever their bit depth, so 24-, 32-, 48- and 64-bit
                // color images all reach it.
                case RawImage.Encoding.Unorm:
                case RawImage.Encoding.R16G16B16A16_Unorm:
                case RawImage.Encoding.B8G8R8A8_Uint:
                case RawImage.Encoding.R8G8B8A8_Uint:
                    using (var readAccessor = image.GetReadAccess<Color>())
                        return readAccessor.Ptr(offset);

                default:
                    throw new NotSupportedException("Encoding of image is not supported");
            }
        }

        /// <summary>
        /// Gets an instance of the data pointer
        /// </summary>
        /// <param name="image">The <see cref="RawImage"/> to get the <see cref="IntPtr"/> from</param>
        /// <returns>An instance of the <see cref="IntPtr"/> to the data of the <see cref="RawImage"/></returns>
        public static IntPtr GetWriteIntPtr(this RawImage image)
        {
            // Mirrors GetReadIntPtr case for case but takes a write accessor, so it accepts the
            // same encodings and bit depths and throws for the same ones.
            var offset = image.Descriptor.Offset;
            switch (image.Descriptor.Encoding)
            {
                case RawImage.Encoding.Uint:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            using (var writeAccessor = image.GetWriteAccess<byte>())
                                return writeAccessor.Ptr(offset);
                        case 16:
                            using (var writeAccessor = image.GetWriteAccess<ushort>())
                                return writeAccessor.Ptr(offset);
                        case 32:
                            using (var writeAccessor = image.GetWriteAccess<uint>())
                                return writeAccessor.Ptr(offset);
                        default:
                            throw new NotSupportedException("Number of bits of image is not supported");
                    }
                case RawImage.Encoding.Int:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            using (var writeAccessor = image.GetWriteAccess<sbyte>())
                                return writeAccessor.Ptr(offset);
                        case 16:
                            using (var writeAccessor = image.GetWriteAccess<short>())
                                return writeAccessor.Ptr(offset);
                        case 32:
                            using (var writeAccessor = image.GetWriteAccess<int>())
                                return writeAccessor.Ptr(offset);
                        default:
                            throw new NotSupportedException("Number of bits of image is not supported");
                    }
                case RawImage.Encoding.Float:
                    if (image.Descriptor.Bits == 32)
                        using (var writeAccessor = image.GetWriteAccess<float>())
                            return writeAccessor.Ptr(offset);
                    throw new NotSupportedException("Number of bits of image is not supported");
                case RawImage.Encoding.Unorm:
                case RawImage.Encoding.R16G16B16A16_Unorm:
                case RawImage.Encoding.B8G8R8A8_Uint:
                case RawImage.Encoding.R8G8B8A8_Uint:
                    using (var writeAccessor = image.GetWriteAccess<Color>())
                        return writeAccessor.Ptr(offset);

                default:
                    throw new NotSupportedException("Encoding of image is not supported");
            }
        }

        /// <summary>
        /// Maps encoding and bit depth to a WPF format whose bytes per pixel match the stored data,
        /// because ToBitmapSource passes the buffer and stride unchanged; for example, Uint at 16
        /// bits becomes Gray16. Int encodings, 32-bit Uint and 64-bit Float have no mapping and
        /// throw.
        /// </summary>
        private static System.Windows.Media.PixelFormat PixelFormat(this RawImage image)
        {
            switch (image.Descriptor.Encoding)
            {
                case RawImage.Encoding.Uint:
                    switch (image.Descriptor.Bits)
                    {
                        case 8:
                            return System.Windows.Media.PixelFormats.Gray8;
                        case 16:
                            return System.Windows.Media.PixelFormats.Gray16;
                        default:
                            throw new NotSupportedException("Image format not supported");
                    }
                case RawImage.Encoding.Float when image.Descriptor.Bits == 32:
                    return System.Windows.Media.PixelFormats.Gray32Float;
                // At 32 bits this becomes Bgr32, which keeps 4 bytes per pixel but ignores the
                // fourth byte, so alpha is not shown.
                case RawImage.Encoding.B8G8R8A8_Uint:
                    switch (image.Descriptor.Bits)
                    {
                        case 24:
                            return System.Windows.Media.PixelFormats.Bgr24;
                        case 32:
                            return System.Windows.Media.PixelFormats.Bgr32;
                        default:
                            throw new NotSupportedException("Image format not supported");
                    }
                // R8G8B8A8 data is given to WPF as Bgra32 after ToBitmapSource swaps red and blue.
                case RawImage.Encoding.R8G8B8A8_Uint when image.Descriptor.Bits == 32:
                    return System.Windows.Media.PixelFormats.Bgra32;
                // Unorm is treated as packed RGB: 24 bits is 8 bits per channel and 48 bits is 16
                // bits per channel, with no alpha.
                case RawImage.Encoding.Unorm:
                    switch (image.Descriptor.Bits)
                    {
                        case 24:
                            return System.Windows.Media.PixelFormats.Rgb24;
                        case 48:
                            return System.Windows.Media.PixelFormats.Rgb48;
                        default:
                            throw new NotSupportedException("Image format not supported");
                    }
                case RawImage.Encoding.R16G16B16A16_Unorm when image.Descriptor.Bits == 64:
                    return System.Windows.Media.PixelFormats.Rgba64;
                default:
                    throw new NotSupportedException("Image format not supported");
            }
        }
    }
}
