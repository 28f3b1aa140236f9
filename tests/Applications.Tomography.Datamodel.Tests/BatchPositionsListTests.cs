/*
 * Checks the file handler behind a session's batch positions list. It writes the list to
 * Batch/BatchPositionsList.xml and keeps entries in order. It supports moving, updating and
 * removing entries by name. Each test reloads through a new handler, so the assertions read what
 * was persisted, not what sits in memory. Every test gets its own session folder, which Dispose
 * deletes.
 */
using System;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.Types.Helpers;
using Xunit;

namespace Applications.Tomography.Datamodel.Tests
{
    public class BatchPositionsListTests : IDisposable
    {
        private readonly string _session = Path.Combine(Path.GetTempPath(), "tomo-session-" + Guid.NewGuid().ToString("N"));

        public BatchPositionsListTests() => Directory.CreateDirectory(_session);

        public void Dispose() => Directory.Delete(_session, true);

        /// <summary>
        /// Each position's exposure template area is placed at (1, 2), so the reloaded area can be
        /// checked against those numbers.
        /// </summary>
        private static BatchPositionParameters Position(string name) => new BatchPositionParameters
        {
            Name = name,
            ExposureTemplateAreaParameters = new TemplateAreaParameters { PositionX = 1, PositionY = 2 },
        };

        [Fact]
        public void A_batch_of_positions_is_kept_in_the_list_file_in_order()
        {
            var factory = new BatchPositionFileHandlerFactory(new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), new DirectoryHelper());
            var handler = factory.Create(_session);
            Assert.Equal(Path.Combine(_session, "Batch", "BatchPositionsList.xml"), handler.XmlFilePath);
            // The default file is created once: the first call returns true, and the second
            // returns false because the file now exists.
            Assert.True(handler.CreateDefaultFileIfItDoesNotExist(() => new BatchPositionsList()));
            Assert.False(handler.CreateDefaultFileIfItDoesNotExist(() => new BatchPositionsList()));

            foreach (var name in new[] { "A", "B", "C" })
                handler.AddXmlFileParameter(Position(name));
            // C goes to the top, giving C, A, B.
            handler.MovePositionTop("C");
            handler.MovePositionUp("A");   // C, A, B becomes A, C, B
            var b = Position("B");
            b.Comment = "thin ice";
            b.AdditionalExposureTemplateAreas = new System.Collections.Generic.List<ExposureTemplateAreaParameters> { new ExposureTemplateAreaParameters { Name = "user", Defocus = -2 } };
            // The update replaces the stored B with this one: a comment and one extra exposure
            // area.
            handler.UpdateXmlFileParameter(b);
            // The entry to remove carries only a name, so removal matches by name alone.
            handler.RemoveXmlFileParameter(new[] { new BatchPositionParameters { Name = "C" } });

            var positions = factory.Create(_session).LoadXmlFileParameter().BatchPositions.ToList();
            Assert.Equal(new[] { "A", "B" }, positions.Select(p => p.Name));
            Assert.Equal("thin ice", positions[1].Comment);
            var areas = positions[1].GetExposureTemplateAreas().ToList();
            // The position's own area takes the position's name "B"; the additional area is listed
            // as "B_2".
            Assert.Equal(new[] { "B", "B_2" }, areas.Select(a => a.Name));
            // The first area keeps the position X of 1 from Position; the second keeps the defocus
            // of -2 from the additional area.
            Assert.Equal((1.0, -2.0), (areas[0].PositionX.Value, areas[1].Defocus));
            // The stored additional area still holds its own name "user"; only the list from
            // GetExposureTemplateAreas shows it as "B_2".
            Assert.Equal("user", positions[1].AdditionalExposureTemplateAreas.Single().Name);
        }

        [Fact]
        public void Positions_passed_in_a_list_of_the_interface_type_are_removed()
        {
            var factory = new BatchPositionFileHandlerFactory(new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), new DirectoryHelper());
            var handler = factory.Create(_session);
            handler.CreateDefaultFileIfItDoesNotExist(() => new BatchPositionsList());
            handler.AddXmlFileParameter(Position("A"));
            handler.AddXmlFileParameter(Position("B"));

            // Entries passed as the interface type are removed the same way as concrete ones.
            handler.RemoveXmlFileParameter(new System.Collections.Generic.List<IBatchPositionParameters> { Position("A") });

            Assert.Equal(new[] { "B" }, factory.Create(_session).LoadXmlFileParameter().BatchPositions.Select(p => p.Name));
        }

        [Fact]
        public void A_handler_needs_an_existing_session_folder()
        {
            var factory = new BatchPositionFileHandlerFactory(new DataContractToXml<IBatchPositionsList>(typeof(BatchPositionsList)), new DirectoryHelper());
            // A session folder that does not exist fails when the handler is created.
            Assert.Throws<InvalidOperationException>(() => factory.Create(Path.Combine(_session, "missing")));
            // An existing session without a list file fails only when the list is loaded.
            Assert.Throws<FileNotFoundException>(() => factory.Create(_session).LoadXmlFileParameter());
        }
    }
}
