/*
 * Writes a small SMV file to a temporary path and reads it back through the reader factory. The
 * file is an ASCII header, zero-padded to 512 bytes, followed by 16-bit big-endian pixels. The
 * test checks the image count, size, pixel values, the byte order in the buffer, the header
 * metadata, and the range of valid image indexes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Rendario.Applications.Common.Types;
using Xunit;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Tests
{
    public class ImageTests
    {
        [Fact]
        public void TheReaderFactoryReadsAnSmvFileThatWasWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".smv");
            var header = Encoding.ASCII.GetBytes("{\nHEADER_BYTES=  512;\nDIM=2;\nBYTE_ORDER=big_endian;\nTYPE=unsigned_short;\nSIZE1=3;\nSIZE2=2;\nPIXEL_SIZE=0.014;\n}");
            // 512 header bytes, as HEADER_BYTES declares, plus 3 × 2 pixels of two bytes each,
            // giving 524. The zeroed array pads the header.
            var file = new byte[512 + 12];
            Array.Copy(header, file, header.Length);
            // Six pixels, two rows of three, big-endian: 1, 2, 300 / 4, 5, 65535.
            var pixels = new byte[] { 0, 1, 0, 2, 1, 44, 0, 4, 0, 5, 255, 255 };
            Array.Copy(pixels, 0, file, 512, pixels.Length);
            File.WriteAllBytes(path, file);
            try
            {
                IMicroscopeImageReader reader = new MicroscopeImageReaderFactory().Create(path);
                Assert.Equal(1, reader.NumberOfImagesInFile());
                using (var image = reader.LoadImage(0))
                {
                    Assert.Equal(new System.Drawing.Size(3, 2), image.Size);
                    Assert.Equal("300", image.RawImage.GetPixel(2, 0));
                    Assert.Equal("65535", image.RawImage.GetPixel(2, 1));
                    // A column index past the width of 3 yields null rather than an exception.
                    Assert.Null(image.RawImage.GetPixel(3, 0));
                    // The buffer holds the pixels row after row in the machine's (little-endian) order.
                    Assert.Equal(new byte[] { 1, 0, 2, 0, 44, 1, 4, 0, 5, 0, 255, 255 }, image.RawImage.ToBytes());
                    // Header keys such as PIXEL_SIZE come back as text in CustomData.
                    Assert.Equal("0.014", image.CustomData["PIXEL_SIZE"]);
                }

                // The file holds one image, so index 1 is out of range.
                Assert.Throws<ArgumentOutOfRangeException>(() => reader.LoadImage(1));
            }
            finally
            {
                // Runs in finally so the temporary file is deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
