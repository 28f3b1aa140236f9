// Stand-in for the read accessor of the outside imaging library's RawImage: pixels read as [y, x] in the caller's element type.
using System;

namespace Rendario.Imaging
{
    public class ReadAccessor<T> : IDisposable where T : struct
    {
        protected readonly RawImage Image;

        internal ReadAccessor(RawImage image)
        {
            Image = image;
        }

        public T this[int y, int x]
        {
            get { return typeof(T).IsPrimitive ? (T)Convert.ChangeType(Image[x, y], typeof(T)) : System.Runtime.InteropServices.Marshal.PtrToStructure<T>(Image.PixelAddress(x, y)); }
        }

        /// <summary>
        /// The address in the image's pixel buffer that lies the given number of bytes after its start.
        /// </summary>
        public IntPtr Ptr(int offset)
        {
            return Image.Address + offset;
        }

        public void Dispose()
        {
        }
    }
}
