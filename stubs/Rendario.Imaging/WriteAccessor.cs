// Stand-in for the write accessor of the outside imaging library's RawImage: pixels read and written as [y, x] in the caller's element type.
using System;

namespace Rendario.Imaging
{
    public class WriteAccessor<T> : IDisposable where T : struct
    {
        private readonly RawImage image;
        private bool invalidated;

        internal WriteAccessor(RawImage image)
        {
            this.image = image;
        }

        public T this[int y, int x]
        {
            get { return typeof(T).IsPrimitive ? (T)Convert.ChangeType(image[x, y], typeof(T)) : System.Runtime.InteropServices.Marshal.PtrToStructure<T>(image.PixelAddress(x, y)); }
            set
            {
                if (typeof(T).IsPrimitive)
                {
                    image[x, y] = Convert.ToDouble(value);
                }
                else
                {
                    System.Runtime.InteropServices.Marshal.StructureToPtr(value, image.PixelAddress(x, y), false);
                }
            }
        }

        /// <summary>
        /// Tells that the pixels changed; the writes are already in the image's buffer, and the image's listeners are
        /// told once the access is released.
        /// </summary>
        public void Invalidate()
        {
            invalidated = true;
        }

        /// <summary>
        /// The address in the image's pixel buffer that lies the given number of bytes after its start.
        /// </summary>
        public IntPtr Ptr(int offset)
        {
            return image.Address + offset;
        }

        public void Dispose()
        {
            if (invalidated)
            {
                invalidated = false;
                image.RaiseImageUpdate();
            }
        }
    }
}
