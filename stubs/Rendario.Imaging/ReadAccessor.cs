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
            get { return (T)Convert.ChangeType(Image[x, y], typeof(T)); }
        }

        public void Dispose()
        {
        }
    }
}
