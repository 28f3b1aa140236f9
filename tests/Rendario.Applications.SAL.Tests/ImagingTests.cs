// Jobs of the microscope access layer's imaging: an image written as TIFF through the layer's writer
// and read back.
using System.IO;
using BitMiracle.LibTiff.Classic;
using Rendario.Applications.SAL.Imaging;
using Rendario.Imaging.IO;
using Xunit;

namespace Rendario.Applications.SAL.Tests
{
    public class ImagingTests
    {
        [Fact]
        public void ImageWrittenAsTiffReadsBackWithItsPixelsAndMetadata()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tif");
            var pixels = new byte[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110 };
            try
            {
                TiffWriter.Write(pixels, "[User]\nUser=operator", 4, 3, 8, file);

                using (var image = ImageFileReader.Load(file))
                using (var pixelsRead = image.GetReadAccess<byte>())
                {
                    Assert.Equal(4, image.Size.Width);
                    Assert.Equal(3, image.Size.Height);
                    Assert.Equal(60, pixelsRead[1, 2]);
                    Assert.Equal(110, pixelsRead[2, 3]);
                }

                using (var tiff = Tiff.Open(file, "r"))
                {
                    Assert.Equal("[User]\nUser=operator", tiff.GetField((TiffTag)34682)[0].ToString());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
