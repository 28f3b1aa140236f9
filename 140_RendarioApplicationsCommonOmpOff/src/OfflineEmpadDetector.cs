/*
 * Stateless offline pixelating detector whose members all return fixed values: it is always
 * operational with an empty reason, Enable and Disable change nothing, and CreateContext throws
 * NotSupportedException. Its Id reports Detector.Ceta, the same id the offline Ceta cameras use.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    public class OfflineEmpadDetector : IPixelatingDetector
    {
        public OfflineEmpadDetector()
        {
        }

        public Detector Id => Detector.Ceta;

        public DetectorType Type => DetectorType.Pixelating;

        public string Name => "BM-Empad3S";

        public string CommercialName => Name;

        public bool Operational => true;

        public string NotOperationalReason => string.Empty;

        public void Enable()
        {
            //Intentionally do nothing
        }

        public void Disable()
        {
            //Intentionally do nothing
        }

        public IScanningDetectorContext CreateContext()
        {
            throw new NotSupportedException();
        }
    }
}
