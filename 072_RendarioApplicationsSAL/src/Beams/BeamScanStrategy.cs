/*
 * Builds the two scan-strategy sub-objects of one beam, line integration and scan interlacing, and
 * exposes them read-only. Each one's configuration name is the beam's object-model name with a
 * fixed suffix appended.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    class BeamScanStrategy : IBeamScanStrategy
    {
        readonly ILineIntegration omLineIntegration;
        readonly IScanInterlacing omScanInterlacing;

        public BeamScanStrategy(ISessionInformation sessionInfo, string beamScanningObjectModelName)
        {
            // LineIntegration
            string sysconfigName = string.Format("{0}.{1}", beamScanningObjectModelName, @"LineIntegration");
            omLineIntegration = new LineIntegration(sessionInfo, sysconfigName);

            // ScanInterlacing
            sysconfigName = string.Format("{0}.{1}", beamScanningObjectModelName, @"ScanInterlacing");
            // Scan interlacing takes a second name next to its own: for a beam named B the two
            // names are B.ScanInterlacing and B.ScanInterlacingActualValue.
            string actualValueSysconfigname = string.Format("{0}.{1}", beamScanningObjectModelName, @"ScanInterlacingActualValue");
            omScanInterlacing = new ScanInterlacing(sessionInfo, sysconfigName, actualValueSysconfigname);
        }

        public ILineIntegration LineIntegration => omLineIntegration;

        public IScanInterlacing ScanInterlacing => omScanInterlacing;

    }
}
