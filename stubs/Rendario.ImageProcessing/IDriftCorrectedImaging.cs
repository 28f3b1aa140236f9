// Stand-in for IDriftCorrectedImaging of the outside Rendario image processing library: integrates frames after aligning each to a reference frame.
using System;
using Rendario.Imaging;

namespace Rendario.ImageProcessing.Interface.Raw
{
    public interface IDriftCorrectedImaging : IDisposable
    {
        void AddImage(RawImage image);

        /// <summary>
        /// The mean of the reference and the frames added, each shifted onto the reference.
        /// </summary>
        RawImage DCImage { get; }
    }
}
