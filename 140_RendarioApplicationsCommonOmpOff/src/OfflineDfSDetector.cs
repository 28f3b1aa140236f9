using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Offline implementation of the DF-S STEM detector.
    /// </summary>
    public sealed class OfflineDfSDetector: OfflinePantherStemDetectorBase
    {        
        /// <summary>
        /// All behaviour comes from the base class. Only the identity is supplied here.
        /// </summary>
        public OfflineDfSDetector()
            : base(Detector.DfS, "DF-S")
        {
        }
    }
}
