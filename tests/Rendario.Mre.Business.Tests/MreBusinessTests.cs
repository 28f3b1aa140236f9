/*
 * Each test uses a database file with a random name in the temp folder, which Dispose deletes
 * after the test. MreBusiness is opened over that path with optional migrators. RecordingMigrator
 * implements both migration interfaces and records each call, so the first test can check that
 * every opening runs the schema step and then the logic step. The tests cover a round trip across
 * two business instances, a refused save that empties the context, not opening a missing file when
 * populatedIfNotExists is false, and picking the next palette colour.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Rendario.Applications.NanoMineral.Database;
using Rendario.Applications.NanoMineral.Database.MigratorService.Interfaces;
using Rendario.Mre.Business.Factory;
using Rendario.Mre.Exceptions;
using Xunit;

namespace Rendario.Mre.Business.Tests
{
    public class MreBusinessTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps tests and runs from sharing a file.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"mre-{Guid.NewGuid()}.db");

        private sealed class RecordingMigrator : IMigratorService, ILogicMigration
        {
            public readonly List<string> Calls = new List<string>();
            public void MigrateToLatest(string databasePath) => Calls.Add("schema");
            public void Migrate(IXRayDbContext context) => Calls.Add("logic");
        }

        private static Mineral Quartz() => new Mineral
        {
            Name = "Quartz",
            ListComponents = { new MineralComponent { ElementSymbol = "Si", Percentage = 46.7 }, new MineralComponent { ElementSymbol = "O", Percentage = 53.3 } }
        };

        public void Dispose()
        {
            // File.Delete does nothing when the file is absent, so tests that never create the
            // database still end cleanly.
            File.Delete(_databasePath);
        }

        [Fact]
        public void MineralsAndRecipesAreSavedAndReadBackByANewBusinessLayer()
        {
            var migrator = new RecordingMigrator();
            var quartz = Quartz();
            using (var business = new MreBusiness(_databasePath, migrator, migrator))
            {
                var context = ((IContextProvider)business).Context;
                context.Minerals.Add(quartz);
                context.Recipes.Add(new Recipe { Name = "Silicates", MineralGuids = { quartz.Guid } });
                Assert.True(business.HasChanges());

                business.SaveChanges();

                Assert.False(business.HasChanges());
            }

            // This second instance on the same file has populatedIfNotExists false, so the data
            // checked below must come from what the first instance saved.
            using (var business = new MreBusiness(_databasePath, migrator, migrator, populatedIfNotExists: false))
            {
                var stored = Assert.Single(business.Mineral.GetAll());
                Assert.Equal(quartz.Guid, stored.Guid);
                Assert.Equal("Quartz", stored.Name);
                // Ordering by symbol, descending, puts Si before O to match the expected pairs,
                // whatever order the components are read back in.
                Assert.Equal(new[] { ("Si", 46.7), ("O", 53.3) }, stored.ListComponents.Select(c => (c.ElementSymbol, c.Percentage.Value)).OrderByDescending(c => c.Item1));
                Assert.Equal(quartz.Guid, Assert.Single(Assert.Single(business.Recipe.GetAll()).MineralGuids));
            }

            // Each of the two openings calls the schema step and then the logic step.
            Assert.Equal(new[] { "schema", "logic", "schema", "logic" }, migrator.Calls);
        }

        [Fact]
        public void InvalidMineralBlocksTheSaveAndAMissingDatabaseIsNotCreatedWhenNotAsked()
        {
            // The file does not exist yet, so opening without populating throws
            // FileNotFoundException; the next opening, with the default, creates it.
            Assert.Throws<FileNotFoundException>(() => new MreBusiness(_databasePath, null, null, populatedIfNotExists: false));

            using (var business = new MreBusiness(_databasePath, null, null))
            {
                var context = ((IContextProvider)business).Context;
                var overfull = Quartz();
                // Adding 10 for Fe to 46.7 + 53.3 brings the total to 110, so the save is refused
                // with MreException and the mineral is gone from the context afterwards.
                overfull.ListComponents.Add(new MineralComponent { ElementSymbol = "Fe", Percentage = 10 });
                context.Minerals.Add(overfull);

                Assert.Throws<MreException>(() => business.SaveChanges());
                Assert.Empty(context.Minerals);
            }
        }

        [Fact]
        public void NewSolidSolutionsTakeTheFirstFreePaletteColour()
        {
            // Olivine is created and saved first, so Garnet, made afterwards, gets Blue, the
            // second colour.
            var palette = new Palette { Colours = { System.Drawing.Color.Red, System.Drawing.Color.Blue } };
            using (var business = new MreBusiness(_databasePath, null, null))
            {
                business.SolidSolution.CreateSolidSolution(new SolidSolution { Name = "Olivine" }, palette);
                business.SaveChanges();
                var garnet = business.SolidSolution.CreateSolidSolution(new SolidSolution { Name = "Garnet" }, palette);

                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), garnet.Colour.ToArgb());
                // NameExists finds "olivine" against the saved "Olivine", so the lookup ignores
                // case.
                Assert.True(business.SolidSolution.NameExists("olivine"));
            }
        }
    }
}
