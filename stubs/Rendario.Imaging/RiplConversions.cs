// Stand-in for the conversions of the outside imaging library's RIPL: cast, recode, paste and copy between images.
using System;
using System.Drawing;

namespace Rendario.Imaging
{
    public class RiplConversions
    {
        /// <summary>
        /// Writes the source's values into the target, in the target's encoding; both have one size.
        /// </summary>
        public void Cast(RawImage target, RawImage source)
        {
            if (target.Size != source.Size)
            {
                throw new ArgumentException("The images differ in size.", nameof(target));
            }

            Paste(target, source, Point.Empty);
        }

        /// <summary>
        /// A new image of the given encoding with the same values, rounded and saturated where the encoding needs.
        /// </summary>
        public RawImage Cast(RawImage image, int bits, RawImage.Encoding encoding)
        {
            var result = new RawImage(image.Size, encoding, bits, RawImage.Access.ReadWrite);
            Cast(result, image);
            return result;
        }

        /// <summary>
        /// A new image of the given encoding; between integer encodings the values scale with the full range of each.
        /// </summary>
        public RawImage Recode(RawImage image, int bits, RawImage.Encoding encoding)
        {
            var result = new RawImage(image.Size, encoding, bits, RawImage.Access.ReadWrite);
            bool integers = encoding != RawImage.Encoding.Float && image.Descriptor.Encoding != RawImage.Encoding.Float;
            double factor = integers ? Math.Pow(2, bits) / Math.Pow(2, image.Descriptor.Bits) : 1.0;
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    result[x, y] = image[x, y] * factor;
                }
            }

            return result;
        }

        public RawImage Recode(RawImage image, RawImage.DescriptorData descriptor)
        {
            return Recode(image, descriptor.Bits, descriptor.Encoding);
        }

        /// <summary>
        /// Writes the source into the target with its top-left corner at the position; what falls outside the target is cut off.
        /// </summary>
        public void Paste(RawImage target, RawImage source, Point position)
        {
            for (int y = Math.Max(0, -position.Y); y < source.Size.Height && y + position.Y < target.Size.Height; y++)
            {
                for (int x = Math.Max(0, -position.X); x < source.Size.Width && x + position.X < target.Size.Width; x++)
                {
                    target[x + position.X, y + position.Y] = source[x, y];
                }
            }
        }

        /// <summary>
        /// A new image holding the region of the source, which must lie inside it.
        /// </summary>
        public RawImage Copy(RawImage image, Rectangle rectangle)
        {
            if (!new Rectangle(Point.Empty, image.Size).Contains(rectangle))
            {
                throw new ArgumentOutOfRangeException(nameof(rectangle), "The region lies outside the image.");
            }

            var result = new RawImage(rectangle.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            Paste(result, image, new Point(-rectangle.X, -rectangle.Y));
            return result;
        }
    }
}
