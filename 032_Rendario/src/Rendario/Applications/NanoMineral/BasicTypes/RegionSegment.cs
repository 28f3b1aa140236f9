using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime;
using Rendario.Applications.NanoMineral.BasicTypes.Classification;
using Rendario.Applications.NanoMineral.Utils;
using Nano.Utils.Common.ArrayHelpers;

namespace Rendario.Applications.NanoMineral.BasicTypes
{
    /// <summary>
    /// Rectangular region with an optional per-pixel mask indexed [y, x, 0]; zero means excluded,
    /// anything else included. A null mask means every pixel is included.
    /// </summary>
    public class RegionSegment:IContiguousPixelData<byte>
    {
        public RegionSegment(Rectangle region, byte[,,] mask)
        {
            CreateRegionSegment(region, mask);
        }

        private const int MinimumMaskSizeToCacheInWeakReferencePixels = 5;

        public RegionSegment(Rectangle region)
        {
            CreateRegionSegment(region, null);
        }

        private void CreateRegionSegment(Rectangle region, byte[,,] mask)
        {
            Location = region.Location;
            Width = region.Width;
            Height = region.Height;

            // An all-255 mask is dropped so full regions hold no array; Pixels rebuilds it on
            // demand.
            if(mask != null && mask.IsEveryElementEqualTo255())
                mask = null;

            _pixels = mask;

            // Default behavior for pixels that start with known padded arrays and boundaries-in-middle-of-array
            ScanlineStride = Width;
            TopLeftPixelOffset = 0;
        }

        private byte[,,] _pixels;

        // An optimization for full pixel arrays as the only reference to this object. Since we don't replicate the array and only pay for it if this getter is called,
        // we don't want to pay for a strong reference array that may never be used. This should help reduce memory requirements at runtime for a measurement, 
        // since much of it will be full pixel regions that are unused for computations, the reports and the GUI.
        // Caching this way, when there is not strong reference to the array, will garbage collect the array when run time environment decides it is time to do so.
        private WeakReference<byte[,,]> _pixelWeakReference;

        public byte this[int x, int y]
        {
            get
            {
                // Pixels is never null as written, since a full mask is created when none is
                // stored.
                if(Pixels == null) return 0;

                return Pixels[y, x, 0];
            }
        }

        public int ScanlineStride { get; private set; }
        public int TopLeftPixelOffset { get; private set; }
        private bool IsPixelArrayNullBecauseEveryPixelIsIncluded => _pixels == null;

        /// <summary>
        /// Returns the stored mask, or a freshly built all-255 mask for full regions. Callers must
        /// not rely on writing into the returned full mask, as it may be discarded and rebuilt.
        /// </summary>
        public byte[,,] Pixels
        {
            get
            {
                if(_pixels != null)
                    return _pixels;

                byte[,,] maskRecoveredFromWeakReference = null;
                if(_pixelWeakReference?.TryGetTarget(out maskRecoveredFromWeakReference) ?? false)
                    return maskRecoveredFromWeakReference;

                _pixelWeakReference = null;
                var mask = new byte[Height, Width, 1];
                mask.Fill(255);

                // Only masks larger than 5 pixels on a side are cached; small ones are cheaper to
                // rebuild than to track.
                if(Height > MinimumMaskSizeToCacheInWeakReferencePixels || Width > MinimumMaskSizeToCacheInWeakReferencePixels)
                    _pixelWeakReference = new WeakReference<byte[,,]>(mask);

                return mask;
            }
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public long TotalArea => (long)Width * Height;

        public Point Location { get; private set; }

        public IEnumerable<Point> GetAllPoints()
        {
            var ourPixels = Pixels;
            for(var y = 0; y < Height; y++)
            {
                for(var x = 0; x < Width; x++)
                {
                    if(ourPixels[y, x, 0] == 0) continue;

                    yield return new Point(Location.X + x, Location.Y + y);
                }
            }
        }

        /// <summary>
        /// A full region counts as non-empty without scanning, even when its width or height is
        /// zero.
        /// </summary>
        public bool ContainsAnyPoints => _pixels == null || GetAllPoints().Any();

        public Rectangle Bounds => new Rectangle(Location, new Size(Width, Height));

        public bool IntersectsWith(RegionSegment other)
        {
            return Bounds.IntersectsWith(other.Bounds);
        }

        /// <summary>
        /// Passes the possibly synthesised full mask, so the translated segment drops it again via
        /// the all-255 check.
        /// </summary>
        public RegionSegment Translate(Size offset)
        {
            return new RegionSegment(new Rectangle(Location + offset, new Size(Width, Height)) , Pixels);
        }

        /// <summary>
        /// The result covers only the overlap with rect; if they do not overlap, the intersection
        /// is empty and the mask has no pixels.
        /// </summary>
        public RegionSegment Intersect(Rectangle rect)
        {
            var bounds = Bounds;
            var intersect = bounds;
            intersect.Intersect(rect);

            var newMask = new byte[intersect.Height, intersect.Width, 1];

            // Optimization for all pixels are included
            if(IsPixelArrayNullBecauseEveryPixelIsIncluded)
            {
                newMask.Fill(255);
            }
            else
            {
                var ourPixels = Pixels;
                var dx = intersect.X - bounds.X;
                var dy = intersect.Y - bounds.Y;

                // Parallelises along the longer side so each parallel loop has the most work.
                if(intersect.Width >= intersect.Height)
                {
                    // A tiny locality improvement, but proper way is to use OMP doco to use the correct dimension in parallelization
                    // This keeps memory in smaller chunks and thus requires fewer paged cache lines
                    for(var y = 0; y < intersect.Height; y++)
                    {
                        // ReSharper disable once AccessToModifiedClosure
                        ParallelForLoopExtensions.RunForLoopFromZeroWith16wayLoopUnrolling(intersect.Width, x => CopyPixelsIntoMask(dx, dy, newMask, ourPixels, y, x));
                    }
                }
                else
                {
                    for(var x = 0; x < intersect.Width; x++)
                    {
                        // ReSharper disable once AccessToModifiedClosure
                        ParallelForLoopExtensions.RunForLoopFromZeroWith16wayLoopUnrolling(intersect.Height, y => CopyPixelsIntoMask(dx, dy, newMask, ourPixels, y, x));
                    }
                }
            }

            return new RegionSegment(intersect, newMask);
        }

        /// <summary>
        /// dx and dy map a pixel of the intersection back into this segment's mask coordinates.
        /// </summary>
        private static void CopyPixelsIntoMask(int dx, int dy, byte[,,] newMask, byte[,,] ourPixels, int y, int x)
        {
            var xOffset = x + dx;
            var yOffset = y + dy;

            newMask[y, x, 0] = ourPixels[yOffset, xOffset, 0];
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            var cacheText = (_pixelWeakReference != null) ? "(Using weak reference optimization)" : string.Empty;
            return $"RegionSegment: {Bounds} {cacheText}";
        }
    }
}
