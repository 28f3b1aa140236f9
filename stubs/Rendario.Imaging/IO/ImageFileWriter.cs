// Stand-in for ImageFileWriter of the outside imaging library: saves a RawImage as a one-channel TIFF, over the served BitMiracle.LibTiff.NET.
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Rendario.Imaging.IO
{
    public static class ImageFileWriter
    {
        /// <summary>
        /// Writes the image to the file, replacing it; the pixels keep their encoding and bit depth.
        /// </summary>
        public static void Save(string fileName, RawImage image)
        {
            int bits = image.Descriptor.Bits;
            if (bits % 8 != 0)
            {
                throw new NotSupportedException($"Pixels of {bits} bits are saved in whole bytes only.");
            }

            using (Tiff tiff = Tiff.Open(fileName, "w"))
            {
                if (tiff == null)
                {
                    throw new IOException($"{fileName} cannot be written.");
                }

                int width = image.Size.Width, height = image.Size.Height, bytes = bits / 8;
                tiff.SetField(TiffTag.IMAGEWIDTH, width);
                tiff.SetField(TiffTag.IMAGELENGTH, height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, bits);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.SAMPLEFORMAT, SampleFormatOf(image.Descriptor.Encoding));
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.ROWSPERSTRIP, height);

                var row = new byte[width * bytes];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        byte[] pixel = ToBytes(image[x, y], image.Descriptor);
                        Buffer.BlockCopy(pixel, 0, row, x * bytes, bytes);
                    }

                    tiff.WriteScanline(row, y);
                }
            }
        }

        internal static SampleFormat SampleFormatOf(RawImage.Encoding encoding)
        {
            switch (encoding)
            {
                case RawImage.Encoding.SignedInt:
                    return SampleFormat.INT;
                case RawImage.Encoding.Float:
                    return SampleFormat.IEEEFP;
                default:
                    return SampleFormat.UINT;
            }
        }

        private static byte[] ToBytes(double value, RawImageDescriptor descriptor)
        {
            if (descriptor.Encoding == RawImage.Encoding.Float)
            {
                return descriptor.Bits == 32 ? BitConverter.GetBytes((float)value) : BitConverter.GetBytes(value);
            }

            // Integer pixels in little-endian order, the byte order LibTiff writes on this machine.
            byte[] bytes = BitConverter.GetBytes(descriptor.Encoding == RawImage.Encoding.SignedInt ? (long)value : (long)(ulong)value);
            Array.Resize(ref bytes, descriptor.Bits / 8);
            return bytes;
        }
    }
}
