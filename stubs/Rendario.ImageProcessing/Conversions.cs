// Stand-in for the conversions of the outside Rendario image processing library, over the RIPL stand-in of Rendario.Imaging.
using System.Drawing;
using Rendario.ImageProcessing.Interface.Raw.Enums;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class Conversions : IConversions
    {
        private readonly RiplConversions ripl = new RiplConversions();

        /// <summary>
        /// A new image with the given bit depth; the grey levels scale with the range of each depth. Every layout keeps the image's size.
        /// </summary>
        public RawImage Recode(RawImage image, Reformat_Layout layout, int bits, RawImageEncoding encoding)
        {
            return ripl.Recode(image, bits, RawImage.Encoding.UnsignedInt);
        }

        /// <summary>
        /// The part of the image in the area; an empty area keeps the whole image.
        /// </summary>
        public RawImage Cast(RawImage image, Rectangle area)
        {
            return Copy(image, area.IsEmpty ? new Rectangle(Point.Empty, image.Size) : area);
        }

        public RawImage Copy(RawImage image, Rectangle area)
        {
            return ripl.Copy(image, area);
        }

        public RawImage Integrate(RawImage image, RawImage frame, int frameCount)
        {
            if (image.Size != frame.Size)
            {
                throw new System.ArgumentException("The frame differs in size from the image.", nameof(frame));
            }

            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            using (var current = image.GetReadAccess<double>())
            using (var next = frame.GetReadAccess<double>())
            using (var write = result.GetWriteAccess<double>())
            {
                for (int y = 0; y < image.Size.Height; y++)
                {
                    for (int x = 0; x < image.Size.Width; x++)
                    {
                        write[y, x] = current[y, x] + (next[y, x] - current[y, x]) / frameCount;
                    }
                }
            }

            return result;
        }
    }
}
