/*
 * Stores the session and an object path, then builds one cap-probe alignment group through
 * SalLogger.Create at that path with ".CapProbe" appended, and exposes it read-only.
 */
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.OM;
using Rendario.Applications.SAL.Limits;

namespace Rendario.Applications.SAL.Alignments
{
	/// <summary>
    /// This object represents optical alignments
	/// </summary>
    internal class OptionsAlignments : IOptionsAlignments
    {
        Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo;
        string objectName;
        ICapProbeAlignments capProbeAlignments;
        /// <summary>
        /// For an objectName of "Instrument.Options", the child path becomes
        /// "Instrument.Options.CapProbe".
        /// </summary>
        public OptionsAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;

            capProbeAlignments = SalLogger.Create<CapProbeAlignments, ICapProbeAlignments>(
                new object[] { sessionInfo, objectName + ".CapProbe" });
        }

        public ICapProbeAlignments CapProbeAlignments
        {
            get
            {
                // Returns the same instance built in the constructor on every call.
                return capProbeAlignments;
            }
        }
    }
}
