/*
 * Checks that a metadata cache runs a group's builder once per key and returns the stored items on
 * later requests until it is reset. A local builder counts its own runs, so the count shows
 * whether the cache called it again. The test also reads the circle and polygon values back and
 * checks that the input exposes the image's microscope data and custom data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Interfaces.Metadata;
using Applications.SciencesAppsShared.DMP.BusinessLogic.Metadata;
using Rendario.SharedObjects;
using Xunit;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Tests
{
    public class MetadataTests
    {
        /// <summary>
        /// The single member is the key under which the test caches its shape items.
        /// </summary>
        private enum ImageMetadata
        {
            [Description("Shapes")] Shapes
        }

        // A metadata item of a shape, as an acquisition's metadata builder makes them.
        private sealed class Shape : ShapeMetadata, IMetadataItem
        {
            public Shape(string type, object value) : base(type, value)
            {
            }
        }

        [Fact]
        public void ShapesOfAnImageAreBuiltOnceAndReadBackFromItsMetadataCache()
        {
            var image = new MicroscopeImage();
            image.CustomData["Operator"] = "test";
            var input = new MetadataInput { Image = image, MetadataCache = new MetadataCache() };
            // Counts builder runs: 1 after the first two requests, 2 after the reset.
            var builds = 0;

            IEnumerable<IMetadataItem> BuildShapes()
            {
                builds++;
                return new IMetadataItem[]
                {
                    new Shape("Circle", new CircleData(new Point(3, 4), 2)),
                    new Shape("Polygon", new PolygonShapeCoordinates(new[] { new Point(0, 0), new Point(1, 0), new Point(1, 1) }))
                };
            }

            // The first call runs BuildShapes and stores its two items; the second call with the
            // same key gets the stored items back without running the builder, so builds stays at
            // 1.
            var shapes = input.MetadataCache.CacheMetadataItems(ImageMetadata.Shapes, BuildShapes).Cast<Shape>().ToList();
            var readBack = input.MetadataCache.CacheMetadataItems(ImageMetadata.Shapes, BuildShapes).Cast<Shape>().ToList();

            Assert.Equal(1, builds);
            Assert.Equal(shapes, readBack);
            var circle = (CircleData)readBack[0].Value;
            // The tuple checks centre (3, 4) and radius 2 in one assertion.
            Assert.Equal((3.0, 4.0, 2.0), (circle.Center.X, circle.Center.Y, circle.Radius));
            var polygon = (PolygonShapeCoordinates)readBack[1].Value;
            Assert.Equal(new[] { (0.0, 0.0), (1.0, 0.0), (1.0, 1.0) }, polygon.Coordinates.Select(c => (c.X, c.Y)));
            // Assert.Same needs the very object the image holds, not an equal one.
            Assert.Same(image.MicroscopeData, input.MicroscopeData);
            Assert.Equal("test", input.CustomData["Operator"]);

            // After Reset nothing is stored under the key, so the next request runs the builder
            // again and builds becomes 2.
            input.MetadataCache.Reset();
            input.MetadataCache.CacheMetadataItems(ImageMetadata.Shapes, BuildShapes);
            Assert.Equal(2, builds);
        }
    }
}
