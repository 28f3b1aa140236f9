using System;
using System.Collections.Generic;
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Produces synthetic grey-level images for offline acquisition. Holds one reusable 8-bit
    /// buffer per requested size, so the instance is not meant to draw two images of the same size
    /// at once.
    /// </summary>
    internal class AcquisitionHelper
    {
        /// <summary>
        /// Keyed by size. The same buffer is redrawn on every request of that size, and entries are
        /// never removed.
        /// </summary>
        private readonly Dictionary<Size, RawImage> _recycleBuffers = new Dictionary<Size, RawImage>();

        /// <summary>
        /// Generates a fake image with squares located at the center embedded into a gradient background.
        /// Effects for generating more realistic images, are located in separated method calls.
        /// </summary>
        public RawImage CreateFakeImage(Size size)
        {
            RawImage image;

            // Try to get image from reserve
            if(!_recycleBuffers.TryGetValue(size, out image))
            {
                // No reserve image: create new one
                image = new RawImage(size.Width, size.Height, RawImage.Encoding.Gray, 8, RawImage.Access.ReadWrite);
                // Add to dictionary / reverse table
                _recycleBuffers.Add(size, image);
            }

            // Guards against a null value having been stored under this size.
            if (image == null) throw new InvalidOperationException("Fake Image is null");

            // The 8-bit buffer is drawn, blurred and noised, and only then recoded. The recoded
            // image returned is a new object, so the recycled buffer is never handed out.
            using (var ripl = new RIPL())
            {
                // Creates image data
                DrawDriftedSquares(ref image, ripl, 0.05);
                AddNoiseAndBlur(ref image, ripl);
                // Recoding to 16 bits happens last, so the intensity levels and noise amplitude
                // are set on the 8-bit scale.
                return ConvertTo16Bits(image, ripl);
            }
        }

        /// <summary>
        /// Divides every grey value in place. With a factor of 4, a 16-bit peak of 65535 becomes
        /// 16383.
        /// </summary>
        public void DecreaseDynamicRange(ref RawImage image, int decreaseFactor)
        {
            using (var ripl = new RIPL())
                ripl.Basic.Divide(image, decreaseFactor, image);
        }

        /// <summary>
        /// Inverts the image in place.
        /// </summary>
        public void InvertImage(ref RawImage image)
        {
            using (var ripl = new RIPL())
            {
                // Calculate maximum value
                var max = (int) Math.Pow(2, image.Descriptor.Bits);
                // Invert grey values: this subtracts the image back from maximum value
                ripl.Basic.ReverseSubtract(image, max, image);
            }
        }

        /// <summary>
        /// Draws 2 squares with drifted position embedded in a gradient background 
        /// </summary>
        private static void DrawDriftedSquares(ref RawImage canvas, RIPL ripl, double driftFactor = 0.05)
        {
            // Calculate maximum canvas value based on bit depth:
            // 8 bits: maxValue = 255 -- 16 bits: maxValue = 65535
            var maxValue = (int) (Math.Pow(2, canvas.Descriptor.Bits) - 1);

            // Intensity levels for generic canvas
            var backIntensity = maxValue / 4;
            // For 8 bits, the three levels are 63, 127 and 191. Integer division truncates them.
            var poreIntensity = maxValue / 2;
            // Multiplies before dividing so the three quarters are not lost to truncation. 255 * 3
            // / 4 = 191.
            var spotIntensity = maxValue * 3 / 4;

            // Canvas size for fake image
            var size = canvas.Size;

            // Random drift as fraction of canvas size (to avoid perfectly positioned and shaped objects) 
            var rnd = new Random();
            // Random.Next returns a value from 0 up to, but not including, the bound. For a width
            // of 512 and a factor of 0.05, the bound is 25, so the offset is 0 to 24. A bound of 0
            // always yields 0.
            var xOffset = rnd.Next((int) (size.Width*driftFactor));
            var yOffset = rnd.Next((int) (size.Height*driftFactor));

            // Define rectangles with some simple drift
            var rect1 = new Rectangle(size.Width/4 + xOffset, size.Height/4 + yOffset, size.Width/2, size.Height/2);
            // The inner square sits inside the outer one. For 512 by 512 with no drift, the outer
            // one is at 128 and 256 wide and the inner one at 170 and 170 wide. Drift can push the
            // outer square past the right or bottom edge.
            var rect2 = new Rectangle(size.Width/3 + xOffset, size.Height/3 + yOffset, size.Width/3, size.Height/3);

            // Create image
            ripl.Basic.SetTo(canvas, backIntensity);
            // Order matters here. The background fills the whole canvas first, and each later fill
            // overwrites the region it covers, so the inner square ends up brightest.
            ripl.Basic.SetTo(canvas, poreIntensity, rect1);
            ripl.Basic.SetTo(canvas, spotIntensity, rect2);
        }

        /// <summary>
        /// Adds Blurring and Gaussian noise to existing image
        /// Both effects can be en-/disabled via OfflineConfiguration constants
        /// </summary>
        private static void AddNoiseAndBlur(ref RawImage image, RIPL ripl)
        {
            // Add blurring effect
            if (OfflineConfiguration.FakeImagesAddBlurr)
                ripl.Filters.Gauss(image, 3.0, image);

            // Add noise
            if (OfflineConfiguration.FakeImagesAddNoise)
                ripl.Noise.Gauss(image, 10.0, image);
        }

        /// <summary>
        /// Returns a new 16-bit grey image of the same size and leaves the input buffer untouched.
        /// </summary>
        private static RawImage ConvertTo16Bits(RawImage image, RIPL ripl)
        {
            return ripl.Conversions.Recode(image,
                new RawImage.DescriptorData(image.Descriptor.Size, 16, RawImage.Encoding.Gray));
        }
    }
}
