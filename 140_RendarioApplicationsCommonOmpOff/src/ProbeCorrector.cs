/*
 * Holds the three condenser stigmator settings of the offline probe corrector as plain get/set
 * values, with no range checks or change events.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Drawing;
using Rendario.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class ProbeCorrector : OmpBaseOffline, IProbeCorrector
    {
        public PointD CondenserStigmator3Fold { get; set; }
        public PointD CondenserStigmatorComa { get; set; }
        public PointD CondenserStigmatorCoarse { get; set; }
    }
}
