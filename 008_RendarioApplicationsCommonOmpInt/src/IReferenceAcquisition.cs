using System;
using System.Collections.Generic;
using Rendario.Types;

namespace Rendario.Applications.Common.Omp.Interface
{
    public interface IReferenceAcquisition
    {
        /// <summary>
        /// Event that gets triggered if the progress of the acquisition has changed.
        /// </summary>
        event EventHandler<EventArgs<Double>> AcquisitionProgressChanged;
        IReadOnlyCollection<GainReferenceType> GetSupportedGainReferenceTypes();
        /// <summary>
        /// Returns the acquired gain reference image for the given type; progress is reported
        /// through AcquisitionProgressChanged while it runs.
        /// </summary>
        RawImageResult AcquireGainReference(GainReferenceType gainReferenceType);
        /// <summary>
        /// Checks whether a gain reference of the given type can be acquired now.
        /// </summary>
        void CheckPreconditionForGainReferenceAcquisition(GainReferenceType gainReferenceType);
        void Stop();
        void Abort();
    }
}
