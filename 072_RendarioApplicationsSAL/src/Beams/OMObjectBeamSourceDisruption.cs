/*
 * An object-model wrapper for beam source disruption that declares the disruption alert events and
 * two data queries. Both queries throw NotImplementedException saying disruption is not supported
 * on this system, so callers must be ready to catch it. The object name is only passed to the
 * ObjectModelObject base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;
using System;
using Rendario.Applications.SAL.SharedDataTypes;

namespace Rendario.Applications.SAL.Beams
{
    public class OMObjectBeamSourceDisruption : ObjectModelObject
    {
        public OMObjectBeamSourceDisruption(ISessionInformation sessionInfo, string disruptionObjectName)
            : base(sessionInfo, disruptionObjectName)
        {
        }

        public event EventHandler<SourceDisruptionAlertEventArgs> FibSourceDisruptionAlert;

        public FibSourceDisruptionData GetMostRecentDisruptionEventData()
        {
            throw new NotImplementedException("Beam source disruption is not supported on this system.");
        }

        public FibSourceDisruptionData GetLastFibSourceDisruptionDataByType(FibSourceDisruptionType disruptionType)
        {
            throw new NotImplementedException("Beam source disruption is not supported on this system.");
        }

        public event EventHandler<Rendario.EventArgs<FibSourceDisruptionType>> SourceDisruptionAlert;
    }
}
