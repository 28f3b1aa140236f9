// Stand-in for the geometric operations of the outside imaging library's RIPL: rebin, scale and rotate.
using System;
using System.Drawing;

namespace Rendario.Imaging
{
    public class RiplGeometric
    {
        /// <summary>
        /// Each pixel of the result is the mean of a binSize x binSize block; a partial block at the edge is dropped.
        /// </summary>
        public RawImage Rebin(RawImage image, int binSize, RIPL.RebinMode mode)
        {
            var result = Rebin(image, binSize);
            if (mode == RIPL.RebinMode.Sum)
            {
                new RiplBasic().SetTo(result, 0);
                for (int y = 0; y < result.Size.Height * binSize; y++)
                {
                    for (int x = 0; x < result.Size.Width * binSize; x++)
                    {
                        result[x / binSize, y / binSize] += image[x, y];
                    }
                }
            }

            return result;
        }

        public RawImage Rebin(RawImage image, int binSize)
        {
            if (binSize < 1 || binSize > image.Size.Width || binSize > image.Size.Height)
            {
                throw new ArgumentOutOfRangeException(nameof(binSize));
            }

            var result = new RawImage(new Size(image.Size.Width / binSize, image.Size.Height / binSize), image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < result.Size.Height; y++)
            {
                for (int x = 0; x < result.Size.Width; x++)
                {
                    double sum = 0;
                    for (int j = 0; j < binSize; j++)
                    {
                        for (int i = 0; i < binSize; i++)
                        {
                            sum += image[x * binSize + i, y * binSize + j];
                        }
                    }

                    result[x, y] = sum / (binSize * binSize);
                }
            }

            return result;
        }

        /// <summary>
        /// Resamples to the given size, each result pixel taking the source pixel under its centre.
        /// </summary>
        public RawImage Scale(RawImage image, Size size)
        {
            var result = new RawImage(size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            for (int y = 0; y < size.Height; y++)
            {
                int sourceY = Math.Min((int)((y + 0.5) * image.Size.Height / size.Height), image.Size.Height - 1);
                for (int x = 0; x < size.Width; x++)
                {
                    int sourceX = Math.Min((int)((x + 0.5) * image.Size.Width / size.Width), image.Size.Width - 1);
                    result[x, y] = image[sourceX, sourceY];
                }
            }

            return result;
        }

        /// <summary>
        /// Rotates counter-clockwise by the angle in radians (as its callers give it) about the image centre, keeping the size; uncovered pixels are 0.
        /// </summary>
        public RawImage Rotate(RawImage image, double angle)
        {
            var result = new RawImage(image.Size, image.Descriptor.Encoding, image.Descriptor.Bits, RawImage.Access.ReadWrite);
            double radians = angle;
            double cos = Math.Cos(radians), sin = Math.Sin(radians);
            double centreX = (image.Size.Width - 1) / 2.0, centreY = (image.Size.Height - 1) / 2.0;
            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    // Image rows run downwards, so a counter-clockwise turn on screen maps back with +sin in x.
                    double dx = x - centreX, dy = y - centreY;
                    int sourceX = (int)Math.Round(centreX + dx * cos - dy * sin);
                    int sourceY = (int)Math.Round(centreY + dx * sin + dy * cos);
                    if (sourceX >= 0 && sourceX < image.Size.Width && sourceY >= 0 && sourceY < image.Size.Height)
                    {
                        result[x, y] = image[sourceX, sourceY];
                    }
                }
            }

            return result;
        }
    }
}
