using System;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Types.Acquisitions
{
    /// <summary>
    /// Holds the image that a calculation works on: the image handed in (disposed at the end only when ownership was
    /// handed with it) or the ones that replace it, each disposed when it is replaced or at the end.
    /// </summary>
    public sealed class RawImageDisposeHelper : IDisposable
    {
        private bool _owned;

        public RawImageDisposeHelper(RawImage image, bool returningOwnership)
        {
            Image = image;
            _owned = returningOwnership;
        }

        public RawImage Image { get; private set; }

        public void Replace(RawImage image)
        {
            if (_owned && !ReferenceEquals(Image, image))
            {
                Image?.Dispose();
            }

            Image = image;
            _owned = true;
        }

        public void Dispose()
        {
            if (_owned)
            {
                Image?.Dispose();
            }

            Image = null;
        }
    }
}
