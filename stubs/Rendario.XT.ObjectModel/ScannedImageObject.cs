// Stands in for an image that the xT server's scanning source hands out: the pixels of one scan (one or two bytes a
// pixel, unsigned, row after row), readable in place through a read accessor, with the memento of the settings
// that made it. It can't be written to.
using System;
using System.Runtime.InteropServices;
using Rendario.Imaging.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class ScannedImageObject : PersistableImage, IRawImage2, RawImageDescriptor, ReadAccessor
    {
        private readonly byte[] buffer;
        private GCHandle handle;

        public ScannedImageObject(int width, int height, int bits, ushort[] pixels, Memento memento)
        {
            Width = width;
            Height = height;
            Bits = bits;
            Memento = memento;
            int bytesPerPixel = bits <= 8 ? 1 : 2;
            Stride_y = width * bytesPerPixel;
            buffer = new byte[Stride_y * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                buffer[i * bytesPerPixel] = (byte)pixels[i];
                if (bytesPerPixel == 2)
                {
                    buffer[i * 2 + 1] = (byte)(pixels[i] >> 8);
                }
            }

            handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        }

        public int Width { get; }

        public int Height { get; }

        public int Bits { get; }

        public int Stride_y { get; }

        public Memento Memento { get; }

        public object Image => this;

        public RawImageDescriptor Descriptor => this;

        public ReadAccessor GetReadAccess(ref tagRECT pRect, double prescale = 1d)
        {
            return this;
        }

        public IntPtr Ptr(int Offset = 0)
        {
            return handle.AddrOfPinnedObject() + Offset;
        }

        public WriteAccessor GetWriteAccess()
        {
            throw new NotSupportedException("A scanned image can't be written to");
        }

        public IRawImage2 Clone(RawImageAccess access)
        {
            return this;
        }

        public void Subscribe(IRawImageEvents pIHandler, EventMode mode = EventMode.RawImage_Asynchronous)
        {
        }

        public void Unsubscribe(IRawImageEvents pIHandler)
        {
        }

        public void Dispose()
        {
        }

        public RawImageEncoding get_Encoding(int channel)
        {
            return RawImageEncoding.RawImage_Unsigned;
        }

        public int get_Offset(int channel)
        {
            return 0;
        }

        public int get_Stride_x(int channel)
        {
            return Bits <= 8 ? 1 : 2;
        }

        public int get_Stride_y(int channel)
        {
            return Stride_y;
        }

        public void set_Encoding(int channel, RawImageEncoding pVal)
        {
            throw new NotSupportedException("A scanned image can't be written to");
        }

        public void set_Offset(int channel, int pVal)
        {
            throw new NotSupportedException("A scanned image can't be written to");
        }

        public void set_Stride_x(int channel, int pVal)
        {
            throw new NotSupportedException("A scanned image can't be written to");
        }

        public void set_Stride_y(int channel, int pVal)
        {
            throw new NotSupportedException("A scanned image can't be written to");
        }

        ~ScannedImageObject()
        {
            if (handle.IsAllocated)
            {
                handle.Free();
            }
        }
    }
}
