/*
 * Simulates holder presence detection. Starting only writes a log line, and waiting immediately
 * returns a succeeded result and raises DetectionResult with it.
 */
using System;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class SpecimenHolderPresenceDetection : OmpBaseOffline, ISpecimenHolderPresenceDetection
    {
        public bool IsAvailable => true;

        public void StartDetection()
        {
            Log.Developer1.Information("Start specimen holder detection...");
        }

        /// <summary>
        /// Raises DetectionResult on the calling thread before returning, so handlers run before
        /// the caller gets the result.
        /// </summary>
        public SpecimenHolderDetectionResult WaitForDetectionResult()
        {
            var result = new SpecimenHolderDetectionResult
            {
                Status = SpecimenHolderDetectionStatus.Succeeded
            };
            if (result.Status == SpecimenHolderDetectionStatus.Succeeded)
            {
                result.Code = "0000";
            }

            DetectionResult?.Invoke(this, new EventArgs<SpecimenHolderDetectionResult>(result));
            return result;
        }
        
#pragma warning disable 67
        /// <summary>
        /// The empty handler keeps the event non-null even when nothing has subscribed.
        /// </summary>
        public event EventHandler<EventArgs<SpecimenHolderDetectionResult>> DetectionResult = delegate { };
#pragma warning restore 67

    }
}
