/*
 * Runs a batch position through BatchPositionsDataAccess against a real session folder. The test
 * builds the persistence chain: an XML serializer for the list, a file handler factory, a
 * parameter accessor on the folder and an empty default list file. Data access is created on top
 * of these, with a status service that collects messages. The position is validated and added, and
 * validating the same position again fails. A comment and a defocus are then updated. The list is
 * read back through a fresh handler to check the stored fields, and the search image is read from
 * disk. Deletion empties the list, the reported names and the search image file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.SciencesAppsShared.Types.Helpers;
using Applications.Tomography.BusinessLogic.Persistence;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models;
using Applications.Tomography.UserInterfaceWpf.Models.BatchPositions;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Types;
using Rendario.Imaging;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.Tomography.UserInterfaceWpf.Tests
{
    public class BatchPositionsDataAccessTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named session folder, created by the constructor
        /// and deleted with its contents by Dispose.
        /// </summary>
        private readonly string _session = Path.Combine(Path.GetTempPath(), "tomo-ui-session-" + Guid.NewGuid().ToString("N"));

        public BatchPositionsDataAccessTests() => Directory.CreateDirectory(_session);

        public void Dispose() => Directory.Delete(_session, true);

        /// <summary>
        /// Each call builds a new 8×8, 16-bit unsigned image whose pixels are never written; only
        /// its size is checked after the disk round trip.
        /// </summary>
        private static MicroscopeImage SearchImage() =>
            new MicroscopeImage(new RawImage(new System.Drawing.Size(8, 8), RawImage.Encoding.UnsignedInt, 16, RawImage.Access.ReadWrite));

        [Fact]
        public void The_batch_positions_model_adds_edits_and_removes_positions_of_the_batch_list_that_the_batch_run_reads()
        {
            var directoryHelper = new DirectoryHelper();
            // The serializer gets the concrete BatchPositionsList type to read and write the
            // IBatchPositionsList interface.
            var factory = new BatchPositionFileHandlerFactory(new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), directoryHelper);
            var accessor = new ParameterAccessor(_session, factory);
            // The session setup creates the session's empty batch list.
            accessor.GetBatchPositionsListFileHandler().CreateDefaultFileIfItDoesNotExist(() => new BatchPositionsList());
            var status = new StatusUpdateService();
            var errors = new List<string>();
            status.MessageReported += (s, e) => errors.Add(e.Message);
            var batchDirectory = new BatchDirectoryHelper(accessor, status, directoryHelper);
            var dataAccess = new BatchPositionsDataAccess(accessor, status, batchDirectory, directoryHelper, new FileSystemProvider(), new MicroscopeImageReaderFactory());
            var reported = new List<string>();
            // The handler replaces the reported list with the names it receives, so an empty list
            // after deletion leaves it empty.
            dataAccess.BatchPositionsChanged += positions => reported = positions.Select(p => p.Name).ToList();

            // The first exposure area, the tracking area and a second exposure area are given in
            // that order. Index 2 below is the second exposure area.
            var position = new BatchPositionDataModel(1, "Grid_P1")
            {
                StagePosition = new StagePosition(1e-5, -2e-5, 3e-6),
                StartAngle = 0.1,
                TileSetName = "TileSet_1",
                TileSetStagePosition = new StagePosition(5e-5, 6e-5, 0),
                TemplateAreas = new IPositionTemplateAreaModel[]
                {
                    new PositionTemplateAreaModel(TemplateAreaTypeCommon.Exposure, "Grid_P1", new Vector(1e-6, 0)),
                    new PositionTemplateAreaModel(TemplateAreaTypeCommon.Tracking, "Grid_P1_T", new Vector(0, -2e-6)),
                    new PositionTemplateAreaModel(TemplateAreaTypeCommon.Exposure, "Grid_P1_2", new Vector(-1e-6, 0)),
                },
            };
            var validated = dataAccess.ValidateBatchPosition(position, true, SearchImage(), new LamellaParameters());
            Assert.True(validated.Succeeded, validated.Message);
            // On failure, the collected status messages become the assertion message.
            Assert.True(dataAccess.AddBatchPosition(validated.Value, SearchImage(), null, 0), string.Join(" ", errors));
            Assert.Equal(new[] { "Grid_P1" }, reported);
            // The same position is validated again after it was added, and now it must fail.
            Assert.False(dataAccess.ValidateBatchPosition(position, true, SearchImage(), new LamellaParameters()).Succeeded);

            position.PrimaryComment = "thin ice";
            position.TemplateAreas[2].Defocus = -3e-6;
            dataAccess.UpdateBatchPosition(position);

            // The batch run reads the session's list file.
            var stored = (BatchPositionParameters)factory.Create(_session).LoadXmlFileParameter().BatchPositions.Single();
            // LowDoseEnabled is true in the stored record although the model never set it.
            Assert.Equal((BatchPositionStatus.Valid, 1e-5, 0.1, true), (stored.BatchPositionStatus, stored.StagePositionX, stored.StagePositionA, stored.LowDoseEnabled));
            // The first exposure area's X offset and the tracking area's Y offset are stored. With
            // no focus area given, the focus position stays null.
            Assert.Equal((1e-6, -2e-6), (stored.ExposureTemplateAreaParameters.PositionX.Value, stored.TrackingTemplateAreaParameters.PositionY.Value));
            Assert.Null(stored.FocusTemplateAreaParameters.PositionX);
            // The tile-set name and the Y of TileSetStagePosition (6e-5) are stored under
            // PositionOnTileSet.
            Assert.Equal(("TileSet_1", 6e-5), (stored.PositionOnTileSet.TileSetName, stored.PositionOnTileSet.StagePositionY));
            Assert.Equal("thin ice", stored.Comment);
            // The area beyond the first exposure area is stored as an additional exposure area,
            // carrying the defocus set after the add.
            Assert.Equal(("Grid_P1_2", -3e-6), (stored.AdditionalExposureTemplateAreas.Single().Name, stored.AdditionalExposureTemplateAreas.Single().Defocus));
            Assert.Equal(new System.Drawing.Size(8, 8), dataAccess.RetrieveBatchImageFromDisk(position, NavigationImageType.Search).Size);

            dataAccess.DeleteBatchPositions(new[] { position });
            Assert.Empty(factory.Create(_session).LoadXmlFileParameter().BatchPositions);
            Assert.Empty(reported);
            // The path comes from the batch directory helper for the search image of "Grid_P1",
            // the file the add wrote.
            Assert.False(File.Exists(batchDirectory.GetBatchImagePath(BusinessLogic.BatchPositions.BatchImageType.Search, "Grid_P1")));
            Assert.Single(errors); // the refused second add
        }
    }
}
