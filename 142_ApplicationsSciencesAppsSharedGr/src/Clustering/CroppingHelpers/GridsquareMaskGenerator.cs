/*
 * Builds a mask for a cropped grid-square patch. A centred rectangle sized from the corrected node
 * size is rotated by the square's rotation, and strips are pasted along edges that have positive
 * offset margins. Sizes are given in full-resolution pixels and divided by scaleFactor to match
 * the patch. Helpers default to concrete implementations when none are injected.
 */
using System;
using Rendario.Applications.Common.Algorithms;
using Rendario.Applications.Common.Types;
using Rendario.Imaging;
using System.Drawing.Printing;
using System.Drawing;

namespace Applications.SciencesAppsShared.GridAtlas.Tasks.Clustering.CroppingHelpers
{
    class GridsquareMaskGenerator : IGridsquareMaskGenerator
    {
        private readonly IImageProcessingProxy riplProxy;
        private readonly IGeometricMaskMaker maskMaker;
        private readonly ICropDimensionsCalculator dimensionsCalculator;

        /// <summary>
        /// Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private int ToInt(double d) => (int)Math.Round(d);

        public GridsquareMaskGenerator(IImageProcessingProxy imagingProxy = null,
                                       IGeometricMaskMaker geometricMaskMaker = null,
                                       ICropDimensionsCalculator cropDimensionsCalculator = null)
        {
            riplProxy = imagingProxy ?? new ImageProcessingProxy();
            maskMaker = geometricMaskMaker ?? new GeometricMaskMaker();
            dimensionsCalculator = cropDimensionsCalculator ?? new CropDimensionsCalculator();
        }

        /// <summary>
        /// The returned mask is a new image from Rotate that the caller must dispose. The unrotated
        /// rectangle is disposed here.
        /// </summary>
        public RawImage GenerateMask(RawImage croppedPatch, IGridsquareToBeCropped square, int scaleFactor)
        {
            // Create mask big enough to cover the whole circular square when rotated
            SizeF correctedSquareSize = dimensionsCalculator.CorrectedNodeSize(square.BasicProperties.Size);
            // For example, a corrected size of 400 x 400 at scale 4 gives 100 x 100. In a 150 x
            // 150 patch it starts at (25, 25).
            Size circularMaskSize = new Size(ToInt(correctedSquareSize.Width / scaleFactor), ToInt(correctedSquareSize.Height / scaleFactor));
            Point topLeft = new Point((croppedPatch.Size.Width - circularMaskSize.Width) / 2, (croppedPatch.Size.Height - circularMaskSize.Height) / 2);
            Margins offsetMarginsPx = square.Offsets;

            using (RawImage maskRectangle = maskMaker.RectangleMaskMaker(croppedPatch.Size,
                                                                         new Rectangle(topLeft, circularMaskSize),
                                                                         croppedPatch.Descriptor.Bits,
                                                                         1, 0)) // Mask ON when inside the square's rectangle; OFF around the rectangle
            {
                // The negative angle rotates the rectangle to match the square's orientation in
                // the patch.
                RawImage finalMask = riplProxy.Rotate(maskRectangle, -square.BasicProperties.Rotation);
                
                // Margins are integers divided by scaleFactor with truncation. For example, Top 10
                // at scale 4 gives a 2-row strip.
                if (offsetMarginsPx.Top > 0)
                {
                    Size topBarSize = new Size(croppedPatch.Size.Width, offsetMarginsPx.Top / scaleFactor);
                    AddRectangleToImage(finalMask, topBarSize, new Point(0,0));
                }
                if (offsetMarginsPx.Bottom > 0)
                {
                    Size bottomBarSize = new Size(croppedPatch.Size.Width, offsetMarginsPx.Bottom / scaleFactor);
                    // The bottom strip starts its own height above the mask's bottom edge, so it
                    // ends at the last row.
                    AddRectangleToImage(finalMask, bottomBarSize, new Point(0, finalMask.Size.Height - offsetMarginsPx.Bottom / scaleFactor));
                }
                if (offsetMarginsPx.Left > 0)
                {
                    Size leftBarSize = new Size(offsetMarginsPx.Left / scaleFactor, croppedPatch.Size.Height);
                    AddRectangleToImage(finalMask, leftBarSize, new Point(0, 0));
                }
                if (offsetMarginsPx.Right > 0)
                {
                    Size rightBarSize = new Size(offsetMarginsPx.Right / scaleFactor, croppedPatch.Size.Height);
                    AddRectangleToImage(finalMask, rightBarSize, new Point(finalMask.Size.Width - offsetMarginsPx.Right / scaleFactor, 0));
                }

                return finalMask;
            }
        }

        /// <summary>
        /// Pastes a newly allocated image of the strip's size with the mask's encoding and bit
        /// depth, then disposes it.
        /// </summary>
        private void AddRectangleToImage(RawImage image, Size barSize, Point topLeftCorner)
        {
            using (RawImage bar = new RawImage(barSize, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.All))
            {
                riplProxy.Paste(image, bar, topLeftCorner);
            }
        }
    }
}
