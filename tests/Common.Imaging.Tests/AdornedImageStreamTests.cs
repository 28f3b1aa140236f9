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
                    Array.Copy(pixels, row * Width, line, 0, Width);
                    tiff.WriteScanline(line, row);
                }
                tiff.Flush();
            }
            return new MemoryStream(stream.ToArray());
        }

        private static byte[] ReadPixels(string path)
        {
            var pixels = new byte[Width * Height];
            using (Tiff tiff = Tiff.Open(path, "r"))
            {
                Assert.Equal(Width, tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt());
                Assert.Equal(Height, tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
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
                Assert.Null(image.Metadata);
                var guid = Guid.NewGuid();
                image.Metadata = new MetadataQuantified(new CoreQuantified(guid, "server", "1.0"));
                image.Metadata.Optics.AccelerationVoltage = new Voltage(30000);
                image.ContextAsString = "[Beam]\nHV=30000";

                image.Save(path);

                var read = new AdornedImageStream(path, ImageFormat.Tif);
                Assert.Equal(Pixels(), ReadPixels(path));
                Assert.Equal(guid, read.Metadata.Core.Guid);
                Assert.Equal("server", read.Metadata.Core.AcquisitionServer);
                Assert.Equal(30000, read.Metadata.Optics.AccelerationVoltage.Value, 6);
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
            Assert.Null(read.ContextAsString);
        }

        [Fact]
        public void AnImageWithoutTheWatermarkIsNotValidAndDataThatIsNoTiffIsRefused()
        {
            var image = new AdornedImageStream(GrayTiff(Pixels()));
            Assert.False(image.IsValidImage);

            var error = Assert.Throws<Exception>(() => new AdornedImageStream(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
            Assert.Equal("Failed to load image data. Only tiff is supported.", error.Message);
        }
    }
}
