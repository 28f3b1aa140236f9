/*
 * Declares three read-write condenser stigmator settings of the probe corrector, each a PointD: a
 * 3-fold, a coma and a coarse one.
 */
using Rendario.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Imaging;
using Rendario.Types;
using Rendario.SharedObjects;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IProbeCorrector
    {
        PointD CondenserStigmator3Fold { get; set; }
        PointD CondenserStigmatorComa { get; set; }
        PointD CondenserStigmatorCoarse { get; set; }
    }
}
