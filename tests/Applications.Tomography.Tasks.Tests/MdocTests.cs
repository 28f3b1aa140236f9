using System;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.Datamodel.Mdoc;
using Applications.Tomography.Datamodel.Serialization;
using Applications.Tomography.Tasks.Mdoc;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.Tasks.Tests
{
    public class MdocTests
    {
        [Fact]
        public void The_mdoc_file_of_a_short_tilt_series_holds_the_series_and_a_section_for_each_offline_camera_image()
        {
            var folder = Path.Combine(Path.GetTempPath(), "TomoMdoc_" + Guid.NewGuid().ToString("N"));
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                provider.CreateInstrument();
                var content = new MdocContent();
                var converter = new MdocTemMetadataConverter(new MdocBuilder(), null, null, null, null);
                converter.SetOutput(content);
                var angles = new[] { 0.0, 3.0 };
                for (var tiltId = 0; tiltId < angles.Length; tiltId++)
                {
                    new MoveStageTask { TargetStagePosition = new StagePosition(1e-6, 2e-6, 0, angles[tiltId] * Math.PI / 180, 0) }.Execute();
                    var acquisition = new AcquireImageTask();
                    acquisition.Execute();
                    var image = acquisition.Result;
                    converter.Update(image.RawImage.Descriptor, image.SpatialScale, image.Statistics, image.MicroscopeData, null, null, tiltId, angles[tiltId],
                        converter.PriorRecordDose, folder, "Position_1", ".mrc", null, null, null, tiltId == 0);
                }

                var write = new WriteMdocTask
                {
                    MdocMetadata = content, FileDirectory = folder, OutputFileNameBase = "Position_1", MdocWriter = new MdocWriter(), DirectoryHelper = new DirectoryHelper()
                };
                write.Execute();

                Assert.True(write.MdocFileWrittenToSessionFolder);
                var lines = File.ReadAllLines(Path.Combine(folder, "Position_1.mrc.mdoc"));
                Assert.Equal("ImageFile = Position_1.mrc", lines[1]);
                Assert.Equal(new[] { "[ZValue = 0]", "TiltAngle = 0", "StagePosition = 1 2", "[ZValue = 1]", "TiltAngle = 3", "StagePosition = 1 2" },
                    lines.Where(l => l.StartsWith("[ZValue") || l.StartsWith("TiltAngle") || l.StartsWith("StagePosition")));
                Directory.Delete(folder, true);
            }
        }
    }
}
