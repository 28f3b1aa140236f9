/*
 * Saves one microscope image as a TIFF page. Save checks the image, opens the file to append or
 * overwrite, and sets the page tags. It puts the microscope data and custom data into the
 * description as XML. It then converts each pixel through ToBytes into a row and writes the rows
 * before closing the page. A MicroscopeImageReader built with the same custom data types reads the
 * page back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using BitMiracle.LibTiff.Classic;
using Rendario.Imaging;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// Writes microscope images as TIFF pages that carry their microscope data and custom data.
    /// </summary>
    public class MicroscopeImageWriter : IMicroscopeImageWriter
    {
        private readonly DataContractSerializer serializer;
        private readonly ITimeKeeper timeKeeper;

        /// <param name="knownCustomDataTypes">Types of custom data values beyond the primitive ones; null for none.</param>
        /// <param name="timeKeeper">The clock that stamps each page; null for the system clock.</param>
        public MicroscopeImageWriter(IEnumerable<Type> knownCustomDataTypes = null, ITimeKeeper timeKeeper = null)
        {
            serializer = MicroscopeImageFile.CreateSerializer(knownCustomDataTypes);
            this.timeKeeper = timeKeeper ?? new SystemClock();
        }

        public void Save(string fileName, MicroscopeImage image, bool append)
        {
            // A null image and an image without raw pixels both fail here.
            if (image?.RawImage == null)
            {
                throw new ArgumentException("A microscope image is saved with its raw image.", nameof(image));
            }

            RawImageDescriptor descriptor = image.RawImage.Descriptor;
            if (descriptor.Bits % 8 != 0)
            {
                throw new NotSupportedException($"Pixels of {descriptor.Bits} bits are saved in whole bytes only.");
            }

            // Appends only when asked and the file exists; otherwise "w" creates or replaces the
            // file, so appending to a missing file starts a new one.
            using (Tiff tiff = Tiff.Open(fileName, append && File.Exists(fileName) ? "a" : "w"))
            {
                if (tiff == null)
                {
                    throw new IOException($"{fileName} cannot be written.");
                }

                int width = descriptor.Width, height = descriptor.Height, bytes = descriptor.Bits / 8;
                tiff.SetField(TiffTag.IMAGEWIDTH, width);
                tiff.SetField(TiffTag.IMAGELENGTH, height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, descriptor.Bits);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.SAMPLEFORMAT, descriptor.Encoding == RawImage.Encoding.Float ? SampleFormat.IEEEFP : descriptor.Encoding == RawImage.Encoding.SignedInt ? SampleFormat.INT : SampleFormat.UINT);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                // All rows go into one strip.
                tiff.SetField(TiffTag.ROWSPERSTRIP, height);
                // Uses the colon-separated layout that TIFF uses for DateTime.
                tiff.SetField(TiffTag.DATETIME, timeKeeper.Now.ToString("yyyy:MM:dd HH:mm:ss"));
                tiff.SetField(TiffTag.IMAGEDESCRIPTION, MicroscopeImageFile.ToDescription(serializer, image));

                var row = new byte[width * bytes];
                using (var pixels = image.RawImage.GetReadAccess<double>())
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            Buffer.BlockCopy(ToBytes(pixels[y, x], descriptor), 0, row, x * bytes, bytes);
                        }

                        tiff.WriteScanline(row, y);
                    }
                }

                // Closes this page, so a later appending Save adds its page after it and
                // NumberOfImagesInFile counts it.
                tiff.WriteDirectory();
            }
        }

        private static byte[] ToBytes(double value, RawImageDescriptor descriptor)
        {
            if (descriptor.Encoding == RawImage.Encoding.Float)
            {
                // 32 bits store a float; any other width stores a double.
                return descriptor.Bits == 32 ? BitConverter.GetBytes((float)value) : BitConverter.GetBytes(value);
            }

            // GetBytes gives 8 bytes and Resize keeps the first ones, which on a little-endian
            // machine are the low bytes. For example, -1 at 16 bits gives FF FF, and 300 at 8 bits
            // keeps 44.
            byte[] bytes = BitConverter.GetBytes(descriptor.Encoding == RawImage.Encoding.SignedInt ? (long)value : (long)(ulong)value);
            Array.Resize(ref bytes, descriptor.Bits / 8);
            return bytes;
        }
    }
}
