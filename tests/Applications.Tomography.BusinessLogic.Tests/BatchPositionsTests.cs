using System;
using System.Collections.Generic;
using System.IO;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.BatchPositions;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.BusinessLogic.ShiftSetter;
using Applications.Tomography.Datamodel;
using Rendario.Applications.Common.CalibrationsAccess;
using Rendario.Applications.Common.Omp.Interface;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Rendario.Applications.Common.Services;
using Rendario.Drawing;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.BusinessLogic.Tests
{
    public class BatchPositionsTests
    {
        // The session layer that hands the session folder to the business logic is in no part.
        private class Session : IParameterAccessor
        {
            public string Folder;
            public string GetSessionDataDirectory() => Folder;
            public IBatchPositionsListXmlFileHandler GetBatchPositionsListFileHandler() => throw new NotSupportedException();
        }

        [Fact]
        public void Stage_shifts_move_the_offline_stage_against_each_shift_and_image_shifts_go_to_the_low_dose_server()
        {
            // The program's instrument provider, offline: it hands the offline instrument to OmpFactory.
            using (var provider = new OmpInstrumentProvider(true, InstrumentMode.Tem, new ConfigHelper()))
            {
                var stage = provider.CreateInstrument().Column.Stage;
                stage.Move(new StagePosition(0, 0, 1e-5, 0, 0), false, StageAxisMask.AXIS_MASK_ALL);
                var lowDose = new LowDoseServer();
                var factory = new ShiftSetterFactory(lowDose);

                var setter = factory.Create(ShiftSetterType.StageMove);
                Assert.Equal(CoordinateSystem.Stage, setter.ShiftWith);
                setter.AddReferenceShift(new PointD(2e-6, -3e-6));
                factory.Create(ShiftSetterType.StageMove).AddReferenceShift(new PointD(1e-6, 1e-6));
                var position = stage.Position;
                Assert.Equal((-3e-6, 2e-6, 1e-5), (Math.Round(position.X, 12), Math.Round(position.Y, 12), position.Z));

                // An image shift is applied at once; a scheduled one only joins the reference shift.
                factory.Create(ShiftSetterType.ImageShift).AddReferenceShift(new PointD(1, 2));
                factory.Create(ShiftSetterType.ScheduledImageShift).AddReferenceShift(new PointD(3, 4));
                Assert.Equal(new SizeD(4, 6), lowDose.GetReferenceImageShift());
                Assert.Equal(new SizeD(1, 2), lowDose.GetImageShift());
                Assert.Throws<ArgumentOutOfRangeException>(() => factory.Create((ShiftSetterType)7));
            }
        }

        [Fact]
        public void Batch_images_of_each_position_lie_in_the_batch_folder_which_must_exist()
        {
            var session = new Session { Folder = Path.Combine(Path.GetTempPath(), "tomo-" + Guid.NewGuid().ToString("N")) };
            var status = new StatusUpdateService();
            var messages = new List<string>();
            status.StatusUpdatePosted += (s, e) => messages.Add(e.Message);
            var helper = new BatchDirectoryHelper(session, status, new DirectoryHelper());

            Assert.Throws<DirectoryNotFoundException>(() => helper.GetBatchImagePath(BatchImageType.Search, "S_P1"));
            Assert.Contains(Path.Combine(session.Folder, "Batch") + " does not exist.", messages);

            Directory.CreateDirectory(Path.Combine(session.Folder, "Batch"));
            try
            {
                var batch = Path.Combine(session.Folder, "Batch");
                Assert.Equal(Path.Combine(batch, "S_P1_Search.mrc"), helper.GetBatchImagePath(BatchImageType.Search, "S_P1"));
                Assert.Equal(Path.Combine(batch, "S_P2_Tracking.mrc"), helper.GetBatchImagePath(BatchImageType.Tracking, "S_P2"));
                Assert.Equal(Path.Combine(batch, "S_P2_Exposure.mrc"), helper.GetBatchImagePath(BatchImageType.Exposure, "S_P2"));
                Assert.Equal(Path.Combine(batch, "Overview.mrc"), helper.GetOverviewImagePathForCurrentPosition("Overview"));
                Assert.Throws<ArgumentException>(() => helper.GetBatchImagePath(BatchImageType.Search, ""));
            }
            finally
            {
                Directory.Delete(session.Folder, true);
            }
        }
    }
}
