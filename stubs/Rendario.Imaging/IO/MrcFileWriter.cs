// Stand-in for the MRC writer of the outside imaging library: a stack of equally sized images in an
// MRC 2014 file (1024-byte header, then the pixels row after row, little-endian).
using System;
using System.IO;

namespace Rendario.Imaging.IO
{
    public sealed class MrcFileWriter : IDisposable
    {
        private readonly BinaryWriter writer;
        private readonly int numberOfImages;
        private int written;

        private MrcFileWriter(string filePath, int numberOfImages)
        {
            writer = new BinaryWriter(File.Create(filePath));
            this.numberOfImages = numberOfImages;
        }

        /// <summary>
        /// Creates (or overwrites) the file for the given number of images.
        /// </summary>
        public static MrcFileWriter CreateForNew(string filePath, int numberOfImages)
        {
            return new MrcFileWriter(filePath, numberOfImages);
        }

        public void Write(RawImage image)
        {
            int mode = image.Descriptor.Encoding == RawImage.Encoding.Float ? 2 : image.Descriptor.Bits <= 8 ? 0 : image.Descriptor.Encoding == RawImage.Encoding.SignedInt ? 1 : image.Descriptor.Bits <= 16 ? 6 : 2;
            if (written == 0)
            {
                WriteHeader(image.Size.Width, image.Size.Height, mode);
            }

            for (int y = 0; y < image.Size.Height; y++)
            {
                for (int x = 0; x < image.Size.Width; x++)
                {
                    double value = image[x, y];
                    switch (mode)
                    {
                        case 0: writer.Write((byte)value); break;
                        case 1: writer.Write((short)value); break;
                        case 6: writer.Write((ushort)value); break;
                        default: writer.Write((float)value); break;
                    }
                }
            }

            written++;
        }

        private void WriteHeader(int width, int height, int mode)
        {
            var header = new byte[1024];
            void Put(int offset, int value) => BitConverter.GetBytes(value).CopyTo(header, offset);
            Put(0, width);
            Put(4, height);
            Put(8, numberOfImages);
            Put(12, mode);
            Put(28, width);
            Put(32, height);
            Put(36, numberOfImages);
            BitConverter.GetBytes((float)width).CopyTo(header, 40);
            BitConverter.GetBytes((float)height).CopyTo(header, 44);
            BitConverter.GetBytes((float)numberOfImages).CopyTo(header, 48);
            BitConverter.GetBytes(90f).CopyTo(header, 52);
            BitConverter.GetBytes(90f).CopyTo(header, 56);
            BitConverter.GetBytes(90f).CopyTo(header, 60);
            Put(64, 1);
            Put(68, 2);
            Put(72, 3);
            System.Text.Encoding.ASCII.GetBytes("MAP ").CopyTo(header, 208);
            header[212] = 0x44;
            header[213] = 0x44;
            writer.Write(header);
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
