// Stand-in for the point operations of the outside imaging library's RIPL: threshold, arithmetic with a constant, normalize.
using System;

namespace Rendario.Imaging
{
    public class RiplBasic
    {
        /// <summary>
        /// Values below lowLimit become lowValue, values above highLimit become highValue, the others stay.
        /// </summary>
        public RawImage Threshold(RawImage image, int lowLimit, double lowValue, int highLimit, double highValue)
        {
            return Map(image, v => v < lowLimit ? lowValue : v > highLimit ? highValue : v);
        }

        public RawImage Threshold(RawImage image, double lowLimit, double lowValue, double highLimit, double highValue)
        {
            return Map(image, v => v < lowLimit ? lowValue : v > highLimit ? highValue : v);
        }

        /// <summary>
        /// The pixel-wise difference of two images of one size, in the first image's encoding.
        /// </summary>
        public RawImage Subtract(RawImage image, RawImage other)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result[x, y] = image[x, y] - other[x, y];
                }
            }

            return result;
        }

        /// <summary>
        /// The pixel-wise sum of two images of one size, in the first image's encoding.
        /// </summary>
        public RawImage Add(RawImage image, RawImage other)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result[x, y] = image[x, y] + other[x, y];
                }
            }

            return result;
        }

        public RawImage Abs(RawImage image)
        {
            return Map(image, Math.Abs);
        }

        public RawImage Add(RawImage image, double value)
        {
            return Map(image, v => v + value);
        }

        public RawImage Subtract(RawImage image, double value)
        {
            return Map(image, v => v - value);
        }

        public RawImage Divide(RawImage image, double value)
        {
            return Map(image, v => v / value);
        }

        /// <summary>
        /// Writes image / value into target, which may be the image itself.
        /// </summary>
        public void Divide(RawImage image, double value, RawImage target)
        {
            MapInto(image, v => v / value, target);
        }

        /// <summary>
        /// Writes value - image into target, which may be the image itself.
        /// </summary>
        public void ReverseSubtract(RawImage image, double value, RawImage target)
        {
            MapInto(image, v => value - v, target);
        }

        /// <summary>
        /// Sets every pixel of the image to the value.
        /// </summary>
        public void SetTo(RawImage image, double value)
        {
            SetTo(image, value, new System.Drawing.Rectangle(System.Drawing.Point.Empty, image.Size));
        }

        /// <summary>
        /// Sets the pixels of the image inside the rectangle to the value; what falls outside the image is cut off.
        /// </summary>
        public void SetTo(RawImage image, double value, System.Drawing.Rectangle rectangle)
        {
            var area = System.Drawing.Rectangle.Intersect(rectangle, new System.Drawing.Rectangle(System.Drawing.Point.Empty, image.Size));
            for (int y = area.Top; y < area.Bottom; y++)
            {
                for (int x = area.Left; x < area.Right; x++)
                {
                    image[x, y] = value;
                }
            }
        }

        /// <summary>
        /// Maps the image's minimum to low and its maximum to high, linearly, into a 32-bit float image.
        /// </summary>
        public RawImage Normalize(RawImage image, double low, double high)
        {
            var statistics = new RiplStatistics();
            double minimum = statistics.Minimum(image), range = statistics.Maximum(image) - minimum;
            var result = new RawImage(image.Size, RawImage.Encoding.Float, 32, RawImage.Access.ReadWrite);
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result[x, y] = range == 0 ? low : low + (image[x, y] - minimum) * (high - low) / range;
                }
            }

            return result;
        }

        private static void MapInto(RawImage image, Func<double, double> function, RawImage target)
        {
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    target[x, y] = function(image[x, y]);
                }
            }
        }

        private static RawImage Map(RawImage image, Func<double, double> function)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result[x, y] = function(image[x, y]);
                }
            }

            return result;
        }
    }
}
