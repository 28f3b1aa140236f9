/*
 * Declares a detector with an Operational flag and a text reason for when it is not operational,
 * enable and disable calls, and a factory for a scanning detector context.
 */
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
    public interface IPixelatingDetector : IDetector
    {
        bool Operational { get; }
        string NotOperationalReason { get; }
        void Enable();
        void Disable();
        IScanningDetectorContext CreateContext();
    }
}
