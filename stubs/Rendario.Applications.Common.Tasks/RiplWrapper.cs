// Stand-in for RiplWrapper of the outside Rendario.Applications.Common.Tasks library: hands on to RIPL.
using System.Drawing;
using Rendario.Imaging;

namespace Rendario.Applications.Common.Tasks
{
    public class RiplWrapper : IRiplWrapper
    {
        private readonly RIPL ripl = new RIPL();

        public RawImage Scale(RawImage image, Size size) => ripl.Geometric.Scale(image, size);

        public RawImage Copy(RawImage image, Rectangle rectangle) => ripl.Conversions.Copy(image, rectangle);

        public void Paste(RawImage target, RawImage source, Point position) => ripl.Conversions.Paste(target, source, position);

        public void Dispose() => ripl.Dispose();
    }
}
