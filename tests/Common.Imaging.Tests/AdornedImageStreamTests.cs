/*
 * Tests AdornedImageStream on 5 by 3, 8-bit gray TIFF images built in memory. GrayTiff writes one
 * through LibTiff; WatermarkedTiff writes one byte by byte with a watermark text in its EXIF
 * directory, and Watermark computes that text from the pixels. The tests cover saving and reading
 * back metadata and context text, the Base64 form, watermark validation and the refusal of data
 * that is not TIFF. ReadPixels reads a saved file's pixels back through LibTiff for comparison.
 */
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using Common.Imaging;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Xunit;

namespace Common.Imaging.Tests
{
    public class AdornedImageStreamTests
    {
        private const int Width = 5;
        private const int Height = 3;

        /// <summary>
        /// Values are i times 17, so the 15 pixels run 0, 17, … 238 and each fits in a byte.
        /// </summary>
        private static byte[] Pixels()
        {
            var pixels = new byte[Width * Height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = (byte)(i * 17);
            }
            return pixels;
        }

        private static MemoryStream GrayTiff(byte[] pixels)
        {
            var stream = new MemoryStream();
            // The Tiff is disposed before the bytes are taken, so everything it wrote has reached
            // the stream.
            using (Tiff tiff = Tiff.ClientOpen("test", "w", stream, new TiffStream()))
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, Width);
                tiff.SetField(TiffTag.IMAGELENGTH, Height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                for (int row = 0; row < Height; row++)
                {
                    var line = new byte[Width];
                    // Each scanline is one row of Width bytes taken from the flat pixel array.
                    Array.Copy(pixels, row * Width, line, 0, Width);
                    tiff.WriteScanline(line, row);
                }
                tiff.Flush();
            }
            // ToArray still works once the writer is done with the stream, and the copy starts at
            // position 0, ready to be read.
            return new MemoryStream(stream.ToArray());
        }

        /// <summary>
        /// An 8-bit gray TIFF whose EXIF directory holds the watermark text in tag 42016, written
        /// byte by byte: one strip, then the EXIF directory, the text and the pixels.
        /// </summary>
        private static MemoryStream WatermarkedTiff(byte[] pixels, string watermark)
        {
            // Offsets follow the layout: an 8-byte header; IFD0 with a 2-byte count, ten 12-byte
            // entries and a 4-byte next offset, which puts the EXIF IFD at 134; and that IFD's
            // single entry, which ends at 152, where the text starts.
            const int ifd0 = 8, entries = 10, exifIfd = ifd0 + 2 + entries * 12 + 4, text = exifIfd + 2 + 12 + 4;
            // The pixels follow the text and its terminating zero; with an 8-character text they
            // start at 161.
            int data = text + watermark.Length + 1;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // Little-endian header: "II", the magic number 42 and the offset of the first IFD.
            writer.Write((byte)'I'); writer.Write((byte)'I'); writer.Write((ushort)42); writer.Write(ifd0);
            void Entry(ushort tag, ushort type, int count, int value)
            {
                writer.Write(tag); writer.Write(type); writer.Write(count);
                // A SHORT (type 3) value fills only half of the 4-byte value field, so a zero
                // short pads it; LONG values and offsets fill the whole field.
                if (type == 3) { writer.Write((ushort)value); writer.Write((ushort)0); } else { writer.Write(value); }
            }
            writer.Write((ushort)entries);
            Entry(256, 3, 1, Width);
            Entry(257, 3, 1, Height);
            Entry(258, 3, 1, 8);
            Entry(259, 3, 1, 1);
            Entry(262, 3, 1, 1);
            // The strip offset points at the pixels, which form one strip: rows per strip equals
            // Height and the byte count is the pixel array length.
            Entry(273, 4, 1, data);
            Entry(277, 3, 1, 1);
            Entry(278, 3, 1, Height);
            Entry(279, 4, 1, pixels.Length);
            // Tag 34665 holds the offset of the EXIF IFD written next.
            Entry(34665, 4, 1, exifIfd);
            // A zero next-IFD offset ends the chain after IFD0.
            writer.Write(0);
            writer.Write((ushort)1);
            // ASCII (type 2) entry whose count includes the terminating zero; its value field
            // holds the text's offset.
            Entry(42016, 2, watermark.Length + 1, text);
            writer.Write(0);
            writer.Write(System.Text.Encoding.ASCII.GetBytes(watermark + "\0"));
            writer.Write(pixels);
            writer.Flush();
            return new MemoryStream(stream.ToArray());
        }

        private static byte[] ReadPixels(string path)
        {
            var pixels = new byte[Width * Height];
            using (Tiff tiff = Tiff.Open(path, "r"))
            {
                Assert.Equal(Width, tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt());
                Assert.Equal(Height, tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
                // The buffer is sized by LibTiff; only the first Width bytes of each row are
                // copied out.
                var line = new byte[tiff.ScanlineSize()];
                for (int row = 0; row < Height; row++)
                {
                    tiff.ReadScanline(line, row);
                    Array.Copy(line, 0, pixels, row * Width, Width);
                }
            }
            return pixels;
        }

        [Fact]
        public void AnImageWithItsMetadataIsSavedAsTiffAndReadBackUnchanged()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tif");
            try
            {
                var image = new AdornedImageStream(GrayTiff(Pixels()));
                // A TIFF without metadata of its own yields null Metadata.
                Assert.Null(image.Metadata);
                var guid = Guid.NewGuid();
                image.Metadata = new MetadataQuantified(new CoreQuantified(guid, "server", "1.0"));
                image.Metadata.Optics.AccelerationVoltage = new Voltage(30000);
                image.ContextAsString = "[Beam]\nHV=30000";

                image.Save(path);

                var read = new AdornedImageStream(path, ImageFormat.Tif);
                // The pixels must survive the save unchanged.
                Assert.Equal(Pixels(), ReadPixels(path));
                Assert.Equal(guid, read.Metadata.Core.Guid);
                Assert.Equal("server", read.Metadata.Core.AcquisitionServer);
                Assert.Equal(30000, read.Metadata.Optics.AccelerationVoltage.Value, 6);
                // Serialized forms are compared so that every metadata field must round-trip, not
                // only those checked above.
                Assert.Equal(image.Metadata.Serialize(), read.Metadata.Serialize());
                Assert.Equal("[Beam]\nHV=30000", read.ContextAsString);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MetadataSetOnAnImageGoesIntoItsBase64Form()
        {
            var image = new AdornedImageStream(GrayTiff(Pixels()));
            var guid = Guid.NewGuid();
            image.Metadata = new MetadataQuantified(new CoreQuantified(guid, "server", "1.0"));

            var read = new AdornedImageStream(image.ToBase64String());

            Assert.Equal(guid, read.Metadata.Core.Guid);
            // No context text was set, so none comes back through the Base64 form.
            Assert.Null(read.ContextAsString);
        }

        private static string Watermark(byte[] pixels)
        {
            // The hash input is a fixed UTF-8 signature followed by the pixel bytes.
            byte[] sign = System.Text.Encoding.UTF8.GetBytes("Rendario Company");
            byte[] data = new byte[sign.Length + pixels.Length];
            sign.CopyTo(data, 0);
            pixels.CopyTo(data, sign.Length);
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(data);
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                // Each of the four 32-bit words of the 16-byte MD5 hash is written in hex without
                // zero padding, so the text is 4 to 32 characters long.
                text.AppendFormat("{0:X}", BitConverter.ToUInt32(hash, i * 4));
            }
            return text.ToString();
        }

        [Fact]
        public void AnImageIsValidOnlyWhenItsWatermarkMatchesItsPixelsAndDataThatIsNoTiffIsRefused()
        {
            Assert.True(new AdornedImageStream(WatermarkedTiff(Pixels(), Watermark(Pixels()))).IsValidImage);
            byte[] other = Pixels();
            // One pixel changes from 119 to 120, so the stored watermark no longer matches the
            // pixels.
            other[7]++;
            Assert.False(new AdornedImageStream(WatermarkedTiff(other, Watermark(Pixels()))).IsValidImage);
            // A TIFF without a watermark is not a valid image.
            Assert.False(new AdornedImageStream(GrayTiff(Pixels())).IsValidImage);

            // Four bytes that are not a TIFF make the constructor throw a plain Exception.
            var error = Assert.Throws<Exception>(() => new AdornedImageStream(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
            Assert.Equal("Failed to load image data. Only tiff is supported.", error.Message);
        }

        [Fact]
        public void AnImageWrittenWithChangedMetadataKeepsItsWatermark()
        {
            var image = new AdornedImageStream(WatermarkedTiff(Pixels(), Watermark(Pixels())));
            // The metadata is changed before the image is written to Base64, and the watermark
            // must still validate afterwards.
            image.Metadata = new MetadataQuantified(new CoreQuantified(Guid.NewGuid(), "server", "1.0"));

            var read = new AdornedImageStream(image.ToBase64String());

            Assert.True(read.IsValidImage);
            Assert.Equal(image.Metadata.Serialize(), read.Metadata.Serialize());
        }
    }
}
