// Stand-in for the drift-corrected imaging of the outside Rendario image processing library: each frame's shift against the
// reference is measured on the region of interest, and the frame is added where it lands; every pixel is the mean of the frames that cover it.
using System;
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    internal class DriftCorrectedImaging : IDriftCorrectedImaging
    {
        private readonly RawImage.DescriptorData layout;
        private readonly RawImage reference;
        private readonly Rectangle region;
        private readonly double[,] sum;
        private readonly int[,] count;
        private readonly IImageShiftMeasurement measurer = new ImageShiftMeasurement();
        private readonly RiplConversions ripl = new RiplConversions();

        public DriftCorrectedImaging(RawImage referenceImage, Rectangle regionOfInterest)
        {
            var whole = new Rectangle(Point.Empty, referenceImage.Size);
            region = regionOfInterest.IsEmpty ? whole : Rectangle.Intersect(regionOfInterest, whole);
            if (region.IsEmpty)
            {
                region = whole;
            }

            layout = new RawImage.DescriptorData(referenceImage.Size, referenceImage.Descriptor.Bits, referenceImage.Descriptor.Encoding);
            reference = ripl.Copy(referenceImage, region);
            sum = new double[whole.Height, whole.Width];
            count = new int[whole.Height, whole.Width];
            Add(referenceImage, 0, 0);
        }

        public void AddImage(RawImage image)
        {
            var whole = new Rectangle(Point.Empty, image.Size);
            if (!whole.Contains(region))
            {
                throw new ArgumentException("The frame does not hold the region of interest.", nameof(image));
            }

            System.Windows.Point shift;
            using (RawImage part = ripl.Copy(image, region))
            {
                shift = measurer.MeasureImageAlignment(reference, part);
            }

            Add(image, (int)shift.X, (int)shift.Y);
        }

        public RawImage DCImage
        {
            get
            {
                var result = new RawImage(layout, RawImage.Access.ReadWrite);
                using (var write = result.GetWriteAccess<double>())
                {
                    for (int y = 0; y < layout.Height; y++)
                    {
                        for (int x = 0; x < layout.Width; x++)
                        {
                            write[y, x] = count[y, x] == 0 ? 0.0 : sum[y, x] / count[y, x];
                        }
                    }
                }

                return result;
            }
        }

        public void Dispose()
        {
            reference.Dispose();
        }

        private void Add(RawImage image, int dx, int dy)
        {
            using (var read = image.GetReadAccess<double>())
            {
                for (int y = 0; y < layout.Height; y++)
                {
                    for (int x = 0; x < layout.Width; x++)
                    {
                        int fx = x + dx;
                        int fy = y + dy;
                        if (fx >= 0 && fy >= 0 && fx < image.Size.Width && fy < image.Size.Height)
                        {
                            sum[y, x] += read[fy, fx];
                            count[y, x]++;
                        }
                    }
                }
            }
        }
    }
}
