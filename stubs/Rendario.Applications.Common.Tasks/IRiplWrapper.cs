// Stand-in for IRiplWrapper of the outside Rendario.Applications.Common.Tasks library: the RIPL operations that its tasks paste images with.
using System;
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Tasks
{
    public interface IRiplWrapper : IDisposable
    {
        RawImage Scale(RawImage image, Size size);

        void Paste(RawImage target, RawImage source, Point position);
    }
}
