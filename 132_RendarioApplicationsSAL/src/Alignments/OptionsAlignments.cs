/*
 * Groups option alignments and exposes the cap-probe alignments, which are created once in the
 * constructor through SalLogger.Create under a child object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    class OptionsAlignments : IOptionsAlignments
    {
        private ISessionInformation sessionInfo;
        private string objectName;

        private ICapProbeAlignments capProbeAlignments;

        public OptionsAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;

            // The child name appends ".CapProbe" to objectName, so "Options" becomes
            // "Options.CapProbe".
            capProbeAlignments = SalLogger.Create<CapProbeAlignments, ICapProbeAlignments>(sessionInfo, objectName + ".CapProbe");

        }

        public ICapProbeAlignments CapProbeAlignments
        {
            get { return this.capProbeAlignments; }
        }
    }
}
