/*
 * TileData builds the MicroscopeData used by both tests, with a stage position, a camera and a
 * projector mode. The first test checks that the copy constructor gives a copy whose stage
 * position and camera exposure can change without touching the original. The second writes a
 * MicroscopeImage with DataContractSerializer and reads it back, showing that the pixels are left
 * out while the microscope data, custom data and statistics area survive.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using Rendario.Imaging;
using Xunit;

namespace Rendario.SharedObjects.Tests
{
    public class SharedObjectsTests
    {
        private static MicroscopeData TileData()
        {
            var data = new MicroscopeData();
            data.Stage.Position = new StagePosition(1e-4, 2e-4, 0, 0, 0);
            data.Acquisition.Camera = new Camera { Name = "BM-Falcon", Binning = new Point(2, 2), ExposureTime = 1.0 };
            data.Optics.ProjectorMode = ProjectorMode.Imaging;
            return data;
        }

        [Fact]
        public void CopiedMicroscopeData_TakesANewStagePositionWithoutChangingTheOriginal()
        {
            MicroscopeData tile = TileData();

            var map = new MicroscopeData(tile);
            map.Stage.Position = new StagePosition(5e-4, 2e-4, 0, 0, 0);
            // A property of the copy's camera is changed here rather than the camera replaced, so
            // the original keeping 1.0 shows that the two cameras are separate objects.
            map.Acquisition.Camera.ExposureTime = 2.0;

            Assert.Equal(1e-4, tile.Stage.Position.X);
            Assert.Equal(1.0, tile.Acquisition.Camera.ExposureTime);
            Assert.Equal(new Point(2, 2), map.Acquisition.Camera.Binning);
            Assert.Equal(ProjectorMode.Imaging, map.Optics.ProjectorMode);
        }

        [Fact]
        public void MicroscopeImage_GoesToADataContractSidecarWithItsDataAndWithoutItsPixels()
        {
            // Size and Rectangle are given as known types for the image's members of those types.
            var serializer = new DataContractSerializer(typeof(MicroscopeImage), new[] { typeof(Size), typeof(Rectangle) });
            var image = new MicroscopeImage(new RawImage(new Size(4, 4), RawImage.Encoding.UnsignedInt, 16, RawImage.Access.ReadWrite))
            {
                MicroscopeData = TileData(),
                CustomData = new Dictionary<string, object> { { "NumberOfTilesPlanned", 12 } },
                StatisticsArea = new Rectangle(1, 1, 2, 2)
            };

            MicroscopeImage read;
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, image);
                stream.Position = 0;
                read = (MicroscopeImage)serializer.ReadObject(stream);
            }

            // Pixels are not written, so RawImage comes back null and Size comes back empty.
            Assert.Null(read.RawImage);
            Assert.Equal(Size.Empty, read.Size);
            Assert.Equal(2e-4, read.MicroscopeData.Stage.Position.Y);
            Assert.Equal(12, read.CustomData["NumberOfTilesPlanned"]);
            Assert.Equal(new Rectangle(1, 1, 2, 2), read.StatisticsArea);
        }
    }
}
