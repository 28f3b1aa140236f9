// Stand-in for the drift stabilization parameters of the outside Rendario.Applications.AutoFunctions.BusinessLogic
// library: the largest shift between two successive images (pixels) at which the drift counts as stable, and how long to
// wait for it.
using System;

namespace Rendario.Applications.AutoFunctions.BusinessLogic
{
    public class DriftStabilizationParameters
    {
        public double Threshold { get; set; }

        public TimeSpan Timeout { get; set; }
    }
}
