using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// Groups the option alignments. At present it exposes only the CapProbe alignments, created
    /// under the given object name.
    /// </summary>
    internal class OptionsAlignments : IOptionsAlignments
    {
        #region Members

        ISessionInformation sessionInfo;
        String objectName;

        ICapProbeAlignments capProbeAlignments;

        #endregion

        #region Construction / Destruction

        public OptionsAlignments(ISessionInformation sessionInfo, String objectName)
        {
            // Save our session information (connection to instrument server)
            this.sessionInfo = sessionInfo;

            // Save the name if the ObjectModelObject role
            this.objectName = objectName;

            // Create new objects: CapProbe
            capProbeAlignments = SalLogger.Create<CapProbeAlignments, ICapProbeAlignments>(sessionInfo, objectName + ".CapProbe");
        }

        #endregion

        public ICapProbeAlignments CapProbeAlignments
        {
            get { return capProbeAlignments; }
        }
    }
}
