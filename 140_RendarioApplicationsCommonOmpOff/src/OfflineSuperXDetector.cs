/*
 * Emulates a multi-segment EDX detector on top of the offline EDX base. It has four fixed segments
 * numbered 1 to 4 and a shutter that only records whether it is open or closed. Creating a context
 * throws NotSupportedException. The protector events start with empty delegates, so they can be
 * raised without a null check, and Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class OfflineSuperXDetector : OfflineEdxDetectorBase, ISuperXDetector
    {
        public IList<ISuperXSegment> Segments { get; } = new List<ISuperXSegment> { new OfflineSuperXSegment(1, "Segment1"), new OfflineSuperXSegment(2, "Segment2"), new OfflineSuperXSegment(3, "Segment3"), new OfflineSuperXSegment(4, "Segment4") };

        public event EventHandler<EventArgs<double>> ProtectorStartingGunLens = delegate { };
        public event EventHandler<EventArgs<double>> ProtectorEndingGunLens = delegate { };

        public OfflineSuperXDetector(): base("SuperXG2", "SuperXG2", false)
        {
            Shutter = new OfflineSuperXShutter();
        }

        public void Dispose()
        {
        }

        public ISuperXDetectorContext CreateContext() => throw new NotSupportedException();

        public ISuperXShutter Shutter { get; }

        public SuperXType SuperXType => SuperXType.SuperX;

        public bool IsGunLensProtectorEnabled { get; set; }
    }
}
