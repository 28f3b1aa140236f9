using System;
using System.Drawing;
using System.IO;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Xunit;

namespace Rendario.Applications.Common.Types.Tests
{
    public class CommonTypesTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "CommonTypesTests-" + Guid.NewGuid().ToString("N"));

        public CommonTypesTests()
        {
            Directory.CreateDirectory(directory);
        }

        public void Dispose()
        {
            Directory.Delete(directory, true);
        }

        private static RawImage Image(int width, int height, int bits, Func<int, int, double> value)
        {
            var image = new RawImage(new Size(width, height), RawImage.Encoding.UnsignedInt, bits, RawImage.Access.ReadWrite);
            using (var writer = image.GetWriteAccess<double>())
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        writer[y, x] = value(x, y);
                    }
                }
            }

            return image;
        }

        private static double Pixel(RawImage image, int x, int y)
        {
            using (var reader = image.GetReadAccess<double>())
            {
                return reader[y, x];
            }
        }

        [Fact]
        public void Rebin_ReplacesTheImageWithBlockMeansAndDisposesTheOriginal()
        {
            RawImage original = Image(4, 4, 16, (x, y) => x + 4 * y);
            RawImage image = original;

            new ImageProcessingProxy().Rebin(ref image, 2);

            Assert.Equal(new Size(2, 2), image.Size);
            // Means of 2.5 and 12.5, rounded as the 16-bit pixels hold them.
            Assert.Equal(3, Pixel(image, 0, 0));
            Assert.Equal(13, Pixel(image, 1, 1));
            Assert.Throws<ObjectDisposedException>(() => Pixel(original, 0, 0));
        }

        [Fact]
        public void ThresholdThenErode_KeepsOnlyPixelsWhoseWholeNeighbourhoodPasses()
        {
            var proxy = new ImageProcessingProxy();
            RawImage image = Image(5, 5, 8, (x, y) => x >= 1 && x <= 3 && y >= 1 && y <= 3 ? 200 : 50);

            proxy.Threshold(ref image, 100, 0, 150, 1);
            proxy.Erode3x3(ref image);

            Assert.Equal(1, Pixel(image, 2, 2));
            Assert.Equal(0, Pixel(image, 1, 1));
            Assert.Equal(0, Pixel(image, 0, 0));
        }

        [Fact]
        public void ConvertUnsignedIntToUnsignedShort_OnlyRemovesTheOffsetWhenTheRangeFits()
        {
            using (RawImage image = Image(2, 1, 32, (x, y) => x == 0 ? 1000 : 5000))
            using (RawImage result = RawImageExtensions.ConvertUnsignedIntToUnsignedShort(image))
            {
                Assert.Equal(16, result.Descriptor.Bits);
                Assert.Equal(0, Pixel(result, 0, 0));
                Assert.Equal(4000, Pixel(result, 1, 0));
            }
        }

        [Fact]
        public void ConvertUnsignedIntToUnsignedShort_ScalesAWiderRangeIntoSixteenBits()
        {
            using (RawImage image = Image(2, 1, 32, (x, y) => x == 0 ? 10 : 10 + 131070))
            using (RawImage result = RawImageExtensions.ConvertUnsignedIntToUnsignedShort(image))
            {
                Assert.Equal(0, Pixel(result, 0, 0));
                Assert.Equal(65535, Pixel(result, 1, 0));
            }
        }

        [Fact]
        public void ImageFileWrapper_LoadsWhatItSaved()
        {
            string file = Path.Combine(directory, "image.tif");
            var wrapper = new ImageFileWrapper();
            using (RawImage image = Image(3, 2, 16, (x, y) => 1000 * x + y))
            {
                wrapper.Save(file, image);
            }

            using (RawImage loaded = wrapper.Load(file))
            {
                Assert.Equal(new Size(3, 2), loaded.Size);
                Assert.Equal(16, loaded.Descriptor.Bits);
                Assert.Equal(2001, Pixel(loaded, 2, 1));
            }
        }

        [Fact]
        public void MicroscopeImageFiles_KeepEachAppendedImageWithItsMicroscopeAndCustomData()
        {
            string file = Path.Combine(directory, "series.tif");
            var factory = new MicroscopeImageIOFactory();
            IMicroscopeImageWriter writer = factory.CreateMicroscopeImageWriter();
            for (int frame = 0; frame < 2; frame++)
            {
                var image = new MicroscopeImage(Image(2, 2, 16, (x, y) => frame * 100 + x));
                image.MicroscopeData.Stage.Position = new StagePosition(frame * 1e-6, 0, 0, 0, 0);
                image.MicroscopeData.Acquisition.Camera = new Camera { Name = "BM-Ceta", ExposureTime = 0.5 };
                image.CustomData["Defocus"] = -2e-6 * frame;
                writer.Save(file, image, frame > 0);
            }

            IMicroscopeImageReader reader = factory.CreateMicroscopeImageReader(file);
            MicroscopeImage second = reader.LoadImage(1);

            Assert.Equal(2, reader.NumberOfImagesInFile());
            Assert.Equal(101, Pixel(second.RawImage, 1, 1));
            Assert.Equal(1e-6, second.MicroscopeData.Stage.Position.X);
            Assert.Equal("BM-Ceta", second.MicroscopeData.Acquisition.Camera.Name);
            Assert.Equal(-2e-6, second.CustomData["Defocus"]);
            Assert.Throws<ArgumentOutOfRangeException>(() => reader.LoadImage(2));
        }

        [Fact]
        public void StagePositions_AreEqualWithinTheComparerToleranceOnEveryAxis()
        {
            var position = new StagePosition(1e-3, 2e-3, 0, 0.1, 0);
            StagePosition nearby = position.Add(new StagePosition(1e-15, 0, 0, 0, 0));
            StagePosition tilted = position.Add(new StagePosition(0, 0, 0, 0, 1e-3));

            Assert.True(position.AreEqual(nearby));
            Assert.False(position.AreEqual(tilted));
            Assert.Equal(1e-3, tilted.Subtract(position).Abs().B, 12);
        }
    }
}
