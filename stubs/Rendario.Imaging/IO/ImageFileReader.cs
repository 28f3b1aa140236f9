// Stand-in for ImageFileReader of the outside imaging library: loads a one-channel TIFF into a RawImage, over the served BitMiracle.LibTiff.NET.
using System;
using System.Drawing;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Rendario.Imaging.IO
{
    public static class ImageFileReader
    {
        public static RawImage Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The image file does not exist.", fileName);
            }

            using (Tiff tiff = Tiff.Open(fileName, "r"))
            {
                if (tiff == null)
                {
                    throw new IOException($"{fileName} is no TIFF image.");
                }

                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                FieldValue[] bitsField = tiff.GetField(TiffTag.BITSPERSAMPLE);
                FieldValue[] samplesField = tiff.GetField(TiffTag.SAMPLESPERPIXEL);
                FieldValue[] formatField = tiff.GetField(TiffTag.SAMPLEFORMAT);
                int bits = bitsField == null ? 1 : bitsField[0].ToInt();
                int samples = samplesField == null ? 1 : samplesField[0].ToInt();
                var format = formatField == null ? SampleFormat.UINT : (SampleFormat)formatField[0].ToInt();
                if (samples != 1 || bits % 8 != 0)
                {
                    throw new NotSupportedException($"{fileName} holds {samples} samples of {bits} bits a pixel; one sample in whole bytes is read.");
                }

                var encoding = format == SampleFormat.IEEEFP ? RawImage.Encoding.Float : format == SampleFormat.INT ? RawImage.Encoding.SignedInt : RawImage.Encoding.UnsignedInt;
                var image = new RawImage(new Size(width, height), encoding, bits, RawImage.Access.ReadWrite);
                int bytes = bits / 8;
                var row = new byte[tiff.ScanlineSize()];
                var pixel = new byte[8];
                for (int y = 0; y < height; y++)
                {
                    tiff.ReadScanline(row, y);
                    for (int x = 0; x < width; x++)
                    {
                        Array.Clear(pixel, 0, pixel.Length);
                        Buffer.BlockCopy(row, x * bytes, pixel, 0, bytes);
                        image[x, y] = FromBytes(pixel, encoding, bits);
                    }
                }

                return image;
            }
        }

        private static double FromBytes(byte[] pixel, RawImage.Encoding encoding, int bits)
        {
            switch (encoding)
            {
                case RawImage.Encoding.Float:
                    return bits == 32 ? BitConverter.ToSingle(pixel, 0) : BitConverter.ToDouble(pixel, 0);
                case RawImage.Encoding.SignedInt:
                    // Sign-extend from the pixel's width.
                    long value = BitConverter.ToInt64(pixel, 0);
                    int shift = 64 - bits;
                    return (value << shift) >> shift;
                default:
                    return BitConverter.ToUInt64(pixel, 0);
            }
        }
    }
}
