/*
 * Checks rules of the basic types: which pixels a masked region includes and how it crops and
 * moves, and when spectra may be summed. It also checks when two system configurations count as
 * the same, how EDS layers are found in a saved project, and how reclassification-region text
 * parses. The project test writes a serialized project file into a fresh temp folder and deletes
 * the folder in finally, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Rendario.Applications.NanoMineral.BasicTypes;
using Rendario.Applications.NanoMineral.BasicTypes.Models;
using Xunit;

namespace Rendario.Applications.NanoMineral.BasicTypes.Tests
{
    public class BasicTypesRulesTests
    {
        [Fact]
        public void IntersectedRegionKeepsOnlyTheMaskedPixelsInsideTheBounds()
        {
            // The mask is indexed row, column, channel: 2 rows by 3 columns, for a rectangle 3
            // wide and 2 tall. 255 marks an included pixel.
            var mask = new byte[2, 3, 1];
            mask[0, 0, 0] = 255;
            mask[1, 2, 0] = 255;
            // The second segment's mask holds only zeros, so it adds no pixels.
            var region = new ImageRegion(new[] { new RegionSegment(new Rectangle(10, 10, 3, 2), mask), new RegionSegment(new Rectangle(0, 0, 1, 1), new byte[1, 1, 1]) });

            // Mask cell [0,0] maps to the rectangle corner (10,10) and cell [1,2] maps to (12,11).
            // x comes from the column and y from the row.
            Assert.Equal(new[] { new Point(10, 10), new Point(12, 11) }, region.IncludedPixels);
            var cropped = region.Intersect(new Rectangle(11, 10, 5, 5));
            Assert.Equal(new[] { new Point(12, 11) }, cropped.IncludedPixels);
            // The overlap of (10,10,3,2) and (11,10,5,5) spans x 11 to 12 and y 10 to 11, which is
            // (11,10,2,2). The pixel at (10,10) falls outside it.
            Assert.Equal(new Rectangle(11, 10, 2, 2), cropped.Bounds);
            // A shift of (1,1) moves (10,10) to (11,11) and (12,11) to (13,12). Cropping from x=12
            // keeps only the latter.
            Assert.Equal(new[] { new Point(13, 12) }, ((ImageRegion)region.Translate(new Size(1, 1))).Intersect(new Rectangle(12, 10, 5, 5)).IncludedPixels);
        }

        [Fact]
        public void SpectraAddOnlyWhenTheirChannelsMatch()
        {
            var sum = new Spectrum(new long[] { 1, 2, 3 }, 15, 0.01, 0.13, 0, 1.0, 1.5, 0);
            // The voltages 15.0005 and 15 are close enough to add. The channel counts sum element
            // by element (1+10, 2+20, 3+30, total 66), and the real times sum to 1.5+2.0=3.5.
            sum.Add(new Spectrum(new long[] { 10, 20, 30 }, 15.0005, 0.01, 0.13, 0, null, 2.0, 0), 500);

            Assert.Equal(new long[] { 11, 22, 33 }, sum.ChannelCounts);
            Assert.Equal(66, sum.TotalCounts);
            Assert.Equal(1.5, sum.LiveTime);
            Assert.Equal(3.5, sum.RealTime);
            // A second argument of 20 instead of 15, or a fifth argument of 1 instead of 0, makes
            // the spectra incompatible.
            Assert.Throws<NotSupportedException>(() => sum.Add(new Spectrum(new long[] { 1, 1, 1 }, 20, 0.01, 0.13, 0, 1, 1, 0), 1));
            Assert.Throws<NotSupportedException>(() => sum.Add(new Spectrum(new long[] { 1, 1, 1 }, 15, 0.01, 0.13, 1, 1, 1, 0), 1));
        }

        [Fact]
        public void ConfigurationsMatchWithinTheBeamVoltageAllowanceAndByDeviceName()
        {
            var reference = new SystemConfiguration("Quanta 650", "EDS", 15);

            // The second field matches ignoring case. A voltage 0.1 apart still matches; 0.2 apart
            // does not.
            Assert.True(reference.IsIdenticalTo(new SystemConfiguration("Quanta 650", "eds", 15.1)));
            Assert.False(reference.IsIdenticalTo(new SystemConfiguration("Quanta 650", "EDS", 15.2)));
            Assert.False(reference.IsIdenticalTo(new SystemConfiguration("Quanta 250", "EDS", 15)));
            // Distinct relies on Equals and GetHashCode, and it merges 15 with 15.05, which leaves
            // two configurations.
            Assert.Equal(2, new[] { reference, new SystemConfiguration("Quanta 650", "EDS", 15.05), new SystemConfiguration("Quanta 650", "EDS", 20) }.Distinct().Count);
        }

        [Fact]
        public void EdsLayersOfAProjectAreTheLegacyPluginLayersFoundAtAnyDepth()
        {
            var folder = Path.Combine(Path.GetTempPath(), $"maps-{Guid.NewGuid()}");
            Directory.CreateDirectory(folder);
            try
            {
                // FriendlyName is expected to be only the text after the backslash in the display
                // name.
                var eds = new TileLayer { Guid = Guid.NewGuid(), DisplayName = @"Area 1\EDS map", PluginGuid = new Guid("726782a4-563b-40ed-9c4c-0365b69fdfbc") };
                var project = new MapsProjectInfo
                {
                    DisplayName = "Core",
                    LayerGroups = new List<LayerGroup>
                    {
                        new LayerGroup { Layers = new List<ILayer> { new TileLayer { Guid = Guid.NewGuid(), DisplayName = "BSE" }, new LayerGroup { Layers = new List<ILayer> { eds } } } }
                    }
                };
                // The file is written under the name that IsMapsProject and Create look for in the
                // folder.
                using (var file = File.Create(Path.Combine(folder, MapsProjectInfo.ProjectDataFileName)))
                    new DataContractSerializer(typeof(MapsProjectInfo)).WriteObject(file, project);

                Assert.True(MapsProjectInfo.IsMapsProject(folder));
                var loaded = MapsProjectInfo.Create(folder);

                Assert.Equal(folder, loaded.ProjectPath);
                // Only the layer carrying this plugin GUID is expected back. The BSE layer without
                // one is skipped.
                var layer = Assert.Single(loaded.GetEdsLayers());
                Assert.Equal(eds.Guid, layer.Guid);
                Assert.Equal("EDS map", layer.FriendlyName);
                // A path that is not a project folder yields null.
                Assert.Null(MapsProjectInfo.Create(Path.Combine(folder, "other.xml")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ReclassificationRegionTextParsesBackToItsSelection()
        {
            Assert.Equal("All ROI", ReclassificationRegion.ReclassificationRegionToString(ReclassificationRegion.Values.All_ROI));
            // "roi" is accepted in lowercase, and the trailing number is read as the ROI index.
            Assert.True(ReclassificationRegion.TryParse("roi 12", out var selection, out var roi));
            Assert.Equal(ReclassificationRegion.Values.Specific_ROI, selection);
            Assert.Equal(12, roi);
            Assert.False(ReclassificationRegion.TryParse("Everything", out selection, out roi));
            // On failure the ROI index is set to -1.
            Assert.Equal(-1, roi);
        }
    }
}
