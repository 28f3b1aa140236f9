// Stand-in for CVL of the outside computer vision library: its operators do drift-corrected frame integration. Each new frame is aligned
// to the running mean by phase correlation (Rendario.ImageProcessing's shift measurer) and then averaged into it.
using System;
using System.Drawing;
using OpenCvSharp;
using Rendario.ImageProcessing;
using Rendario.Imaging;

namespace ComputerVisionLibrary
{
    public static class CVL
    {
        public static class Operators
        {
            /// <summary>
            /// The mean of <paramref name="frameCount"/> frames already in <paramref name="sum"/> and the new frame, aligned on the region.
            /// </summary>
            public static IAdornedBitmapSource DriftCorrectedFrameIntegrationRealTime(IAdornedBitmapSource sum, IAdornedBitmapSource frame, Rectangle? region, int frameCount)
            {
                using (RawImage sumImage = sum.ToRawImage())
                using (RawImage frameImage = frame.ToRawImage())
                {
                    double[,] mean = Values(sumImage);
                    Integrate(mean, sumImage, frameImage, region, frameCount);
                    using (RawImage result = new RawImage(sumImage.Size, sumImage.Descriptor.Encoding, sumImage.Descriptor.Bits, RawImage.Access.ReadWrite))
                    {
                        using (var write = result.GetWriteAccess<double>())
                        {
                            for (int y = 0; y < result.Size.Height; y++)
                            {
                                for (int x = 0; x < result.Size.Width; x++)
                                {
                                    write[y, x] = mean[y, x];
                                }
                            }
                        }

                        AdornedBitmapSource integrated = result.ToAdornedBitmapSource();
                        integrated.Metadata = sum.Metadata;
                        return integrated;
                    }
                }
            }

            /// <summary>
            /// As <see cref="DriftCorrectedFrameIntegrationRealTime"/>, with the running mean held in a Mat.
            /// </summary>
            public static Mat DriftCorrectedFrameIntegrationRealTimeMat(Mat sum, IAdornedBitmapSource frame, Rectangle? region, int frameCount)
            {
                using (RawImage sumImage = new RawImage(sum.Cols, sum.Rows, RawImage.Encoding.Float, 64, RawImage.Access.ReadWrite))
                using (RawImage frameImage = frame.ToRawImage())
                {
                    var mean = new double[sum.Rows, sum.Cols];
                    using (var write = sumImage.GetWriteAccess<double>())
                    {
                        for (int y = 0; y < sum.Rows; y++)
                        {
                            for (int x = 0; x < sum.Cols; x++)
                            {
                                mean[y, x] = sum[y, x];
                                write[y, x] = sum[y, x];
                            }
                        }
                    }

                    Integrate(mean, sumImage, frameImage, region, frameCount);
                    var result = new Mat(sum.Rows, sum.Cols, sum.Bits);
                    for (int y = 0; y < sum.Rows; y++)
                    {
                        for (int x = 0; x < sum.Cols; x++)
                        {
                            result[y, x] = mean[y, x];
                        }
                    }

                    return result;
                }
            }

            /// <summary>
            /// The mean of the frames, pixel by pixel, with the first frame's depth and metadata.
            /// </summary>
            public static IAdornedBitmapSource Integrate(System.Collections.Generic.IList<IAdornedBitmapSource> frames)
            {
                using (RawImage first = frames[0].ToRawImage())
                {
                    double[,] sum = Values(first);
                    for (int i = 1; i < frames.Count; i++)
                    {
                        using (RawImage frame = frames[i].ToRawImage())
                        {
                            if (frame.Size != first.Size)
                            {
                                throw new ArgumentException("The frames differ in size.", nameof(frames));
                            }

                            double[,] values = Values(frame);
                            for (int y = 0; y < first.Size.Height; y++)
                            {
                                for (int x = 0; x < first.Size.Width; x++)
                                {
                                    sum[y, x] += values[y, x];
                                }
                            }
                        }
                    }

                    using (var write = first.GetWriteAccess<double>())
                    {
                        for (int y = 0; y < first.Size.Height; y++)
                        {
                            for (int x = 0; x < first.Size.Width; x++)
                            {
                                write[y, x] = sum[y, x] / frames.Count;
                            }
                        }
                    }

                    AdornedBitmapSource mean = first.ToAdornedBitmapSource();
                    mean.Metadata = frames[0].Metadata;
                    mean.ContextAsString = frames[0].ContextAsString;
                    return mean;
                }
            }

            // The shift is measured on the region (the whole image where there is none, or it is empty); where the shifted frame
            // does not cover a pixel, the mean keeps its value.
            private static void Integrate(double[,] mean, RawImage sumImage, RawImage frameImage, Rectangle? region, int frameCount)
            {
                var whole = new Rectangle(0, 0, Math.Min(sumImage.Size.Width, frameImage.Size.Width), Math.Min(sumImage.Size.Height, frameImage.Size.Height));
                Rectangle area = region.HasValue && !region.Value.IsEmpty ? Rectangle.Intersect(region.Value, whole) : whole;
                if (area.IsEmpty)
                {
                    area = whole;
                }

                var ripl = new RiplConversions();
                System.Windows.Point shift;
                using (RawImage reference = ripl.Copy(sumImage, area))
                using (RawImage moved = ripl.Copy(frameImage, area))
                {
                    shift = ImgProc.GetIRawImageProcessing().FeatureAlignment.GetImageShiftMeasurer().MeasureImageAlignment(reference, moved);
                }

                int dx = (int)shift.X;
                int dy = (int)shift.Y;
                using (var read = frameImage.GetReadAccess<double>())
                {
                    for (int y = 0; y < mean.GetLength(0); y++)
                    {
                        for (int x = 0; x < mean.GetLength(1); x++)
                        {
                            int fx = x + dx;
                            int fy = y + dy;
                            if (fx >= 0 && fy >= 0 && fx < frameImage.Size.Width && fy < frameImage.Size.Height)
                            {
                                mean[y, x] = (mean[y, x] * frameCount + read[fy, fx]) / (frameCount + 1);
                            }
                        }
                    }
                }
            }

            private static double[,] Values(RawImage image)
            {
                var values = new double[image.Size.Height, image.Size.Width];
                using (var read = image.GetReadAccess<double>())
                {
                    for (int y = 0; y < image.Size.Height; y++)
                    {
                        for (int x = 0; x < image.Size.Width; x++)
                        {
                            values[y, x] = read[y, x];
                        }
                    }
                }

                return values;
            }
        }
    }
}
