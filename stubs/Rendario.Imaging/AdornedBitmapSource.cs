// Stand-in for AdornedBitmapSource of the outside Rendario imaging library: a displayable bitmap together with the metadata it was taken with.
// It keeps its pixels in one buffer; the WPF bitmap is made from them when it is asked for.
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.IO;

namespace Rendario.Imaging
{
    public class AdornedBitmapSource : IAdornedBitmapSource, IIsValidRendarioImage
    {
        private readonly RawImage.DescriptorData layout;

        /// <summary>
        /// Loads the bitmap from an image file.
        /// </summary>
        public AdornedBitmapSource(string fileName)
            : this(ImageFileReader.Load(fileName), true)
        {
        }

        public AdornedBitmapSource(BitmapSource image)
            : this(image.ToRawImage(), true)
        {
        }

        public AdornedBitmapSource(BitmapSource image, IMetadataQuantified metadata)
            : this(image)
        {
            Metadata = metadata;
        }

        internal AdornedBitmapSource(RawImage pixels, bool dispose)
        {
            layout = new RawImage.DescriptorData(pixels.Size, pixels.Descriptor.Bits, pixels.Descriptor.Encoding);
            PixelData = new byte[pixels.Size.Width * pixels.Size.Height * BytesPerPixel];
            using (var read = pixels.GetReadAccess<double>())
            {
                for (int y = 0; y < layout.Height; y++)
                {
                    for (int x = 0; x < layout.Width; x++)
                    {
                        Write(y * layout.Width + x, read[y, x]);
                    }
                }
            }

            if (dispose)
            {
                pixels.Dispose();
            }
        }

        public byte[] PixelData { get; }

        public IMetadataQuantified Metadata { get; set; }

        public string ContextAsString { get; set; }

        public bool IsValidRendarioImage { get; set; }

        /// <summary>
        /// The pixels as an 8-bit, 16-bit or 32-bit float grey bitmap.
        /// </summary>
        public BitmapSource Image
        {
            get
            {
                PixelFormat format = BytesPerPixel == 1 ? PixelFormats.Gray8 : BytesPerPixel == 2 ? PixelFormats.Gray16 : PixelFormats.Gray32Float;
                return BitmapSource.Create(layout.Width, layout.Height, 96, 96, format, null, PixelData, layout.Width * BytesPerPixel);
            }
        }

        private int BytesPerPixel => layout.Encoding == RawImage.Encoding.Float ? 4 : layout.Bits <= 8 ? 1 : 2;

        public void Save(string fileName)
        {
            using (RawImage pixels = ToRawImage())
            {
                ImageFileWriter.Save(fileName, pixels);
            }
        }

        internal RawImage ToRawImage()
        {
            var image = new RawImage(layout, RawImage.Access.ReadWrite);
            using (var write = image.GetWriteAccess<double>())
            {
                for (int y = 0; y < layout.Height; y++)
                {
                    for (int x = 0; x < layout.Width; x++)
                    {
                        write[y, x] = Read(y * layout.Width + x);
                    }
                }
            }

            return image;
        }

        private double Read(int index)
        {
            switch (BytesPerPixel)
            {
                case 1:
                    return PixelData[index];
                case 2:
                    return BitConverter.ToUInt16(PixelData, index * 2);
                default:
                    return BitConverter.ToSingle(PixelData, index * 4);
            }
        }

        private void Write(int index, double value)
        {
            switch (BytesPerPixel)
            {
                case 1:
                    PixelData[index] = (byte)Math.Max(0, Math.Min(byte.MaxValue, value));
                    break;
                case 2:
                    ushort word = (ushort)Math.Max(0, Math.Min(ushort.MaxValue, value));
                    PixelData[index * 2] = (byte)word;
                    PixelData[index * 2 + 1] = (byte)(word >> 8);
                    break;
                default:
                    Buffer.BlockCopy(BitConverter.GetBytes((float)value), 0, PixelData, index * 4, 4);
                    break;
            }
        }
    }
}
