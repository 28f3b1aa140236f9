/*
 * Reads the pages of a TIFF as microscope images, opening the file afresh on each call and keeping
 * no handle between calls. LoadImage selects a page and turns its description back into microscope
 * data and custom data. ReadPixels then copies the single-sample pixels row by row into a new raw
 * image through FromBytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using BitMiracle.LibTiff.Classic;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Reads the images of a file that <see cref="MicroscopeImageWriter"/> wrote; a TIFF page without
    /// microscope data gives an image with empty microscope data.
    /// </summary>
    public class MicroscopeImageReader : IMicroscopeImageReader
    {
        private readonly string fileName;
        private readonly DataContractSerializer serializer;

        public MicroscopeImageReader(string fileName, IEnumerable<Type> knownCustomDataTypes = null)
        {
            this.fileName = fileName;
            // Must know the custom data types the writer used; a description holding other types
            // fails to read, and the page loads with empty data.
            serializer = MicroscopeImageFile.CreateSerializer(knownCustomDataTypes);
        }

        public int NumberOfImagesInFile()
        {
            using (Tiff tiff = Open())
            {
                return tiff.NumberOfDirectories();
            }
        }

        public MicroscopeImage LoadImage(int index)
        {
            using (Tiff tiff = Open())
            {
                // Checks the range before the cast to short; a page that SetDirectory can't select
                // is reported the same way.
                if (index < 0 || index >= tiff.NumberOfDirectories() || !tiff.SetDirectory((short)index))
                {
                    throw new ArgumentOutOfRangeException(nameof(index), $"{fileName} holds no image {index}.");
                }

                FieldValue[] description = tiff.GetField(TiffTag.IMAGEDESCRIPTION);
                MicroscopeImage image = null;
                if (description != null)
                {
                    // A description that isn't this XML, such as one written by another program,
                    // is swallowed and leaves image null.
                    try
                    {
                        image = MicroscopeImageFile.FromDescription(serializer, description[0].ToString());
                    }
                    catch (SerializationException)
                    {
                    }
                    catch (System.Xml.XmlException)
                    {
                    }
                }

                // Fills in what the XML left out, so callers never get null microscope data or
                // null custom data.
                image = image ?? new MicroscopeImage();
                image.MicroscopeData = image.MicroscopeData ?? new MicroscopeData();
                image.CustomData = image.CustomData ?? new Dictionary<string, object>();
                image.RawImage = ReadPixels(tiff);
                return image;
            }
        }

        private Tiff Open()
        {
            // A missing file gives FileNotFoundException here; a file that Tiff.Open can't read
            // gives IOException below.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The image file does not exist.", fileName);
            }

            return Tiff.Open(fileName, "r") ?? throw new IOException($"{fileName} is no TIFF image.");
        }

        private RawImage ReadPixels(Tiff tiff)
        {
            int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
            int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
            // A missing bits tag counts as 1 bit and so fails the whole-byte check below. A
            // missing samples tag or format tag defaults to one sample or to unsigned.
            int bits = tiff.GetField(TiffTag.BITSPERSAMPLE)?[0].ToInt() ?? 1;
            int samples = tiff.GetField(TiffTag.SAMPLESPERPIXEL)?[0].ToInt() ?? 1;
            var format = (SampleFormat)(tiff.GetField(TiffTag.SAMPLEFORMAT)?[0].ToInt() ?? (int)SampleFormat.UINT);
            if (samples != 1 || bits % 8 != 0)
            {
                throw new NotSupportedException($"{fileName} holds {samples} samples of {bits} bits a pixel; one sample in whole bytes is read.");
            }

            var encoding = format == SampleFormat.IEEEFP ? RawImage.Encoding.Float : format == SampleFormat.INT ? RawImage.Encoding.SignedInt : RawImage.Encoding.UnsignedInt;
            var image = new RawImage(new Size(width, height), encoding, bits, RawImage.Access.ReadWrite);
            int bytes = bits / 8;
            // With one sample a pixel, pixel x starts at byte x*bytes: at 16 bits, pixel 3 sits at
            // bytes 6 and 7.
            var row = new byte[tiff.ScanlineSize()];
            var pixel = new byte[8];
            using (var pixels = image.GetWriteAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    tiff.ReadScanline(row, y);
                    for (int x = 0; x < width; x++)
                    {
                        // Zeroes the 8-byte buffer so the bytes above the pixel's width read as 0.
                        Array.Clear(pixel, 0, pixel.Length);
                        Buffer.BlockCopy(row, x * bytes, pixel, 0, bytes);
                        pixels[y, x] = FromBytes(pixel, encoding, bits);
                    }
                }
            }

            return image;
        }

        private static double FromBytes(byte[] pixel, RawImage.Encoding encoding, int bits)
        {
            switch (encoding)
            {
                case RawImage.Encoding.Float:
                    return bits == 32 ? BitConverter.ToSingle(pixel, 0) : BitConverter.ToDouble(pixel, 0);
                case RawImage.Encoding.SignedInt:
                    int shift = 64 - bits;
                    // Sign-extends the zero-padded value. For 16 bits, bytes FF FF give 65535;
                    // shifting left by 48 and back arithmetically gives -1. BitConverter reads in
                    // the machine's byte order.
                    return (BitConverter.ToInt64(pixel, 0) << shift) >> shift;
                default:
                    return BitConverter.ToUInt64(pixel, 0);
            }
        }
    }
}
