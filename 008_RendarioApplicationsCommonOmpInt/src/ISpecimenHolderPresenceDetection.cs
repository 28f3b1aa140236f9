/*
 * Declares presence detection as a start call, a wait call returning a
 * SpecimenHolderDetectionResult, and an event carrying that same result type; IsAvailable reports
 * whether detection exists.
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
    public interface ISpecimenHolderPresenceDetection
    {
        bool IsAvailable { get; }
        void StartDetection();
        SpecimenHolderDetectionResult WaitForDetectionResult();
        event EventHandler<EventArgs<SpecimenHolderDetectionResult>> DetectionResult;
    }
}
