// Stand-in for TiltQuantified of the outside Rendario.Common.Metadata library: the alpha and beta tilt of the stage.
using Rendario.Common.Quantities;

namespace Rendario.Common.Metadata
{
    public struct TiltQuantified
    {
        public TiltQuantified(Angle alpha, Angle beta)
        {
            Alpha = alpha;
            Beta = beta;
        }

        public Angle Alpha { get; set; }

        public Angle Beta { get; set; }
    }
}
