/*
 * Runs CategorizeGridsquaresTask end to end on a one-tile atlas whose image MakeAtlas writes as a
 * TIFF into a temporary folder. The crop, texture feature and outlier sub-tasks are built
 * separately and passed in, so the test can read each one's results after Execute, while the
 * categories land on the atlas nodes and in the atlas's category list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Applications.SciencesAppsShared.GridAtlas.Persistence;
using Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering;
using Rendario.Imaging;
using Rendario.Imaging.IO;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Tests
{
    public class CategorizationTests
    {
        /// <summary>
        /// Each 30 pixel square sits in a 48 pixel cell, 9 pixels in from its left and top edges,
        /// leaving 18 pixels of grid between neighbours.
        /// </summary>
        private const int Side = 30, Spacing = 48;

        /// <summary>
        /// An atlas of one tile holding 5 x 4 grid squares on a dark grid, all of one grey-level
        /// spread: 12 grainy (pixel noise), 7 cloudy (blurred noise) and one striped square (the
        /// last), each a node of the tile.
        /// </summary>
        private static AtlasXml MakeAtlas(string folder)
        {
            var random = new Random(3);
            // Three uniforms less 1.5 give a bell-shaped value within ±1.5 with standard deviation
            // 0.5, so the noise has a standard deviation of 1000 within ±3000.
            double Noise() => (random.NextDouble() + random.NextDouble() + random.NextDouble() - 1.5) * 2000;
            var image = new RawImage(new Size(5 * Spacing, 4 * Spacing), RawImage.Encoding.INTENSITY, 16, RawImage.Access.All);
            var tile = new TileXml { Id = 1, ImageFilePath = Path.Combine(folder, "tile.tiff") };
            using (var writer = image.GetWriteAccess<ushort>())
            {
                for (int n = 0; n < 20; n++)
                {
                    // Four spare rows and columns keep the 5 x 5 window inside the field: its last
                    // read is at index 29 + 4 = 33.
                    var field = new double[Side + 4, Side + 4];
                    for (int y = 0; y < Side + 4; y++)
                        for (int x = 0; x < Side + 4; x++)
                            field[y, x] = Noise();

                    int left = (n % 5) * Spacing + 9, top = (n / 5) * Spacing + 9;
                    for (int y = 0; y < Side; y++)
                    {
                        for (int x = 0; x < Side; x++)
                        {
                            double cloud = 0;
                            for (int j = 0; j < 5; j++)
                                for (int i = 0; i < 5; i++)
                                    cloud += field[y + j, x + i];
                            // Summing 25 independent samples multiplies the standard deviation by
                            // 5, so dividing by 5 brings the blurred squares back to 1000, the
                            // same spread as the raw ones; the last square alternates ±1000 every
                            // 3 columns.
                            double value = n < 12 ? field[y, x] : n < 19 ? cloud / 5 : (x / 3) % 2 == 0 ? -1000 : 1000;
                            // The 20000 offset keeps every value within ushort range: the blurred
                            // extremes are 20000 ± 15000.
                            writer[top + y, left + x] = (ushort)(20000 + value);
                        }
                    }

                    // Node ids run 1..20 in painting order, and the centre is the middle of the
                    // square: for n = 7, left is 105 and top is 57, so the centre is (120, 72).
                    tile.NodeList.Add(new NodeXml { Id = n + 1, TileId = 1, TileCenterX = left + Side / 2f, TileCenterY = top + Side / 2f, Width = Side, Height = Side });
                }
            }

            ImageFileWriter.Save(tile.ImageFilePath, image);
            var atlas = new AtlasXml();
            atlas.TileList.Add(tile);
            return atlas;
        }

        [Fact]
        public void Grid_squares_are_cropped_featured_clustered_by_texture_and_the_outlier_is_assigned_a_category()
        {
            var folder = Path.Combine(Path.GetTempPath(), "atlas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var atlas = MakeAtlas(folder);
                var crop = new CropGridsquaresTask();
                var features = new CalculateTextureFeaturesTask(32);
                var outliers = new DetectGridsquareOutliersTask();
                var task = new CategorizeGridsquaresTask(crop, features, null, null, outliers);
                task.Atlas = atlas;

                task.Execute();

                Assert.Equal(20, crop.Gridsquares.Count);
                Assert.All(features.GridSquaresWithFeatures, s => Assert.Equal(5, s.FeatureVector.Length));
                // Node 20 is the striped square.
                Assert.Contains(20, outliers.Outliers.Select(s => s.NodeId));
                Assert.True(outliers.Outliers.Count < outliers.Inliers.Count);
                var nodes = atlas.TileList[0].NodeList;
                Assert.All(nodes, n => Assert.True(n.CategoryId >= 0, $"node {n.Id} has no category"));
                // The first 12 nodes (pixel noise) and the next 7 (blurred noise) must share no
                // category.
                var smooth = nodes.Take(12).Select(n => n.CategoryId).Distinct();
                var grainy = nodes.Skip(12).Take(7).Select(n => n.CategoryId).Distinct();
                Assert.Empty(smooth.Intersect(grainy));
                // One representative node per category, and the category node counts add up to all
                // 20 nodes.
                Assert.Equal(nodes.Count(n => n.IsRepresentative), atlas.NodeCategoryList.Count);
                Assert.Equal(20, atlas.NodeCategoryList.Sum(c => c.NrOfNodes));
                Assert.All(atlas.NodeCategoryList, c => Assert.True(c.IsSelected));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
