using System;
using Rendario.Imaging.gen.Scanning;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Disposable, so callers own the instance and must dispose it when done.
    /// </summary>
    public interface IScanParameters
        : IDisposable
    {
        /// <summary>
        /// The object in the operation model that acts as a data source.
        /// </summary>
        object IOMSource { get; }

        /// <summary>
        /// Detector contexts that the scan pattern and end position apply to.
        /// </summary>
        IScanningDetectorContexts ScanningDetectorContexts { get; }

        void SetScanPattern(IPattern pattern);

        /// <summary>
        /// Sets the position the scan ends at.
        /// </summary>
        void SetEndPosition(ScanPosition endPosition);
    }
}
