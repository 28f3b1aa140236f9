// Stand-in for the write accessor of the outside imaging library's RawImage: pixels read and written as [y, x] in the caller's element type.
using System;
using System.Runtime.InteropServices;

namespace Rendario.Imaging
{
    public class WriteAccessor<T> : IDisposable where T : struct
    {
        private readonly RawImage image;
        private T[] buffer;
        private GCHandle bufferHandle;

        internal WriteAccessor(RawImage image)
        {
            this.image = image;
        }

        public T this[int y, int x]
        {
            get { return (T)Convert.ChangeType(image[x, y], typeof(T)); }
            set { image[x, y] = Convert.ToDouble(value); }
        }

        /// <summary>
        /// The address, at a byte offset, of the pixels laid out row by row in the element type; what is written
        /// there reaches the image when the accessor is invalidated or disposed.
        /// </summary>
        public IntPtr Ptr(int offset)
        {
            if (buffer == null)
            {
                var size = image.Size;
                buffer = new T[size.Width * size.Height];
                for (int y = 0; y < size.Height; y++)
                {
                    for (int x = 0; x < size.Width; x++)
                    {
                        buffer[y * size.Width + x] = this[y, x];
                    }
                }

                bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            }

            return bufferHandle.AddrOfPinnedObject() + offset;
        }

        /// <summary>
        /// Tells that the pixels changed: writes through <see cref="Ptr"/> are copied into the image; the indexer's
        /// writes are already there.
        /// </summary>
        public void Invalidate()
        {
            if (buffer == null)
            {
                return;
            }

            var size = image.Size;
            for (int y = 0; y < size.Height; y++)
            {
                for (int x = 0; x < size.Width; x++)
                {
                    this[y, x] = buffer[y * size.Width + x];
                }
            }
        }

        public void Dispose()
        {
            Invalidate();
            if (buffer != null)
            {
                bufferHandle.Free();
                buffer = null;
            }
        }
    }
}
