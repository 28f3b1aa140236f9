using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Nano.Utils.Common.ArrayHelpers;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Bounds is the outer rectangle. IncludedAreas are the masked segments that actually make up
    /// the region; a pixel counts only if a segment holds it.
    /// </summary>
    public class ImageRegion : IImageRegion
    {
        public Rectangle Bounds { get; private set; }

        public ICollection<RegionSegment> IncludedAreas { get; private set; }

        /// <summary>
        /// A pixel covered by overlapping segments is listed once for each segment.
        /// </summary>
        public IEnumerable<Point> IncludedPixels => IncludedAreas.SelectMany(r => r.GetAllPoints());

        /// <summary>
        ///     If there are any points contained in any of the RegionSegments
        /// </summary>
        public bool HasPixels
        {
            get { return IncludedAreas.Any(c => c.ContainsAnyPoints); }
        }

        /// <summary>
        ///     Retrieves the total times a point exists in the IncludedAreas collection
        /// </summary>
        public int PixelCount => IncludedPixels.Count();

        /// <summary>
        ///     Individual Pixel Region
        /// </summary>
        /// <param name="coords"></param>
        public ImageRegion(Point coords)
        {
            Bounds = new Rectangle(coords, new Size(1, 1));

            // A 1x1x1 mask of 255 marks the single pixel as included.
            var areas = new RegionSegment(Bounds, new byte[,,]
            {
                {{255}}
            });

            IncludedAreas = new[] { areas };
        }

        /// <summary>
        ///     2D With Bounds
        /// </summary>
        /// <param name="rect"></param>
        public ImageRegion(Rectangle rect)
        {
            Bounds = rect;

            // Indexed [row, column, channel]: height first, then width, with one channel filled
            // with 255 so every pixel is included.
            var regionData = new byte[rect.Height, rect.Width, 1];
            regionData.Fill(255);

            var areas = new RegionSegment(Bounds, regionData);

            IncludedAreas = new[] { areas };
        }

        /// <summary>
        ///     Standard Constructor (<see cref="IImageRegion"/>)
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="includedAreas"></param>
        public ImageRegion(Rectangle bounds, IReadOnlyList<RegionSegment> includedAreas)
        {
            // Bounds is stored as passed and is not checked against the segments.
            Bounds = bounds;
            // Drops empty segments and puts the largest first; IncludedAreas then is a new list,
            // not the caller's.
            IncludedAreas = includedAreas
                .Where(o => o.TotalArea > 0)
                .OrderByDescending(a => a.TotalArea)
                .ToList();
        }

        /// <summary>
        ///     Multiple Included Areas of a Image
        /// </summary>
        /// <param name="includedAreas"></param>
        public ImageRegion(IReadOnlyList<RegionSegment> includedAreas) :
            this(includedAreas.Any() ? includedAreas.Select(a => a.Bounds).Aggregate(Rectangle.Union) : Rectangle.Empty,
                includedAreas)
        {
        }

        /// <summary>
        ///     Multiple Included Rectangular Regions
        /// </summary>
        /// <param name="includedRectangles">Regions of the Image that are considered</param>
        public ImageRegion(IReadOnlyList<Rectangle> includedRectangles) :
            this(includedRectangles.Aggregate(Rectangle.Union), includedRectangles.Select(r => new RegionSegment(r)).ToList())
        {
        }

        /// <summary>
        ///     Determines if the supplied <see cref="Point" /> is within the <see cref="IImageRegion" />
        /// </summary>
        /// <param name="position"><see cref="Point" /> to determine if is contained</param>
        /// <returns>true if position is contained in <see cref="IImageRegion" /> otherwise false</returns>
        public bool Includes(Point position)
        {
            // See if the point is contained within the bounds
            //  then if it is also contained within one of our FountImage area
            return Bounds.Contains(position) && IncludedAreas.Any(r => r.Bounds.Contains(position) && r[position.X - r.Location.X, position.Y - r.Location.Y] != 0);
        }

        /// <summary>
        ///     Determines if the supplied <see cref="Rectangle" /> intersects the <see cref="IImageRegion" />
        /// </summary>
        /// <param name="rectangle"><see cref="Rectangle" /> to determine if it intersects</param>
        /// <returns>true if rectangle intersects one of the included areas otherwise false</returns>
        public bool Intersects(Rectangle rectangle)
        {
            // Tests segment bounds only, not the mask, so a rectangle over masked-out pixels
            // inside a segment still counts.
            return IncludedAreas.Any(r => r.Bounds.IntersectsWith(rectangle));
        }

        /// <summary>
        ///     Translates the image region to a new location
        /// </summary>
        /// <param name="offset">Offset in which our region will be translated</param>
        /// <returns>Translated <see cref="IImageRegion" /> with region data and bounds altered</returns>
        public IImageRegion Translate(Size offset)
        {
            // Moves the bounds and every segment by the same offset, so they stay aligned.
            return new ImageRegion(new Rectangle(Bounds.Location + offset, Bounds.Size),
                    IncludedAreas.Select(a => a.Translate(offset)).ToList());
        }

        /// <summary>
        ///     Intersects the ROI bounds with the supplied internalRectangle
        /// </summary>
        /// <param name="globalBounds">Bounds to intersect the current bounds with</param>
        /// <returns>New Cropped <see cref="ImageRegion" /></returns>
        public ImageRegion Intersect(Rectangle globalBounds)
        {
            // Segments left with no width or height are dropped; if none remain, the bounds become
            // a zero rectangle at the origin.
            var regionSegments = IncludedAreas.Select(a => a.Intersect(globalBounds))
                .Where(a => a.Width > 0 && a.Height > 0).ToList();
            var rectangles = regionSegments.Select(a => a.Bounds).ToList();

            return new ImageRegion(
                rectangles.Any() ? rectangles.Aggregate(Rectangle.Union) : new Rectangle(0, 0, 0, 0), regionSegments);
        }
    }
}
