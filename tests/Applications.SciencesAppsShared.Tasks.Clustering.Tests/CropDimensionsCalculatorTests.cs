/*
 * Checks how the crop calculator turns a node's centre, size and rotation into a bounding box, how
 * far that box overruns a 100×100 image, and the box that is left after cropping.
 */
using System;
using System.Drawing;
using Applications.SciencesAppsShared.GridAtlas.Datamodel;
using Applications.SciencesAppsShared.Tasks.Clustering.CroppingHelpers;
using Xunit;

namespace Applications.SciencesAppsShared.Tasks.Clustering.Tests
{
    public class CropDimensionsCalculatorTests
    {
        [Fact]
        public void A_node_past_the_right_edge_is_cropped_to_the_image_and_one_that_fits_is_not()
        {
            var calculator = new CropDimensionsCalculator();
            var image = new Size(100, 100);

            var box = calculator.GetBoundingBox(new NodePosition(new PointF(95, 50), new SizeF(20, 20), 0));
            var offsets = calculator.GetOffsets(image, box);
            // A centre of 95,50 with size 20 gives a box from 85 to 105 across. That overruns the
            // right edge by 5, so the Right offset is 5 and the cropped width is 20 − 5 = 15.
            Assert.Equal(new Rectangle(85, 40, 20, 20), box);
            Assert.Equal((0, 5, 0, 0), (offsets.Left, offsets.Right, offsets.Top, offsets.Bottom));
            Assert.Equal(new Rectangle(85, 40, 15, 20), calculator.GetNodeBoundingBoxForCropping(box, offsets));

            var fitting = calculator.GetBoundingBox(new NodePosition(new PointF(86, 86), new SizeF(20, 20), Math.PI / 4));
            // Rotated by π/4, a 20×20 node spans 20·(cos + sin) ≈ 28.28, which gives 28. So the
            // box starts at 86 − 14 = 72 and ends exactly at 100, inside the image.
            Assert.Equal(new Rectangle(72, 72, 28, 28), fitting);
            var none = calculator.GetOffsets(image, fitting);
            Assert.Equal((0, 0, 0, 0), (none.Left, none.Right, none.Top, none.Bottom));
            Assert.Equal(new SizeF(16, 16), calculator.CorrectedNodeSize(new SizeF(20, 20)));
        }
    }
}
