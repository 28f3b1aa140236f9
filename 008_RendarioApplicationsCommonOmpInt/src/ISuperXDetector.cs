/*
 * Extends IEdxDetector with a list of segments, a shutter, a type, its own context factory, and a
 * gun lens protector flag with start and end events carrying a double. Dispose is declared
 * directly rather than through IDisposable.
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
    public interface ISuperXDetector : IEdxDetector
    {
        IList<ISuperXSegment> Segments { get; }
        event EventHandler<EventArgs<double>> ProtectorStartingGunLens;
        event EventHandler<EventArgs<double>> ProtectorEndingGunLens;
        void Dispose();
        ISuperXDetectorContext CreateContext();
        ISuperXShutter Shutter { get; }
        SuperXType SuperXType { get; }
        bool IsGunLensProtectorEnabled { get; set; }
    }
}
