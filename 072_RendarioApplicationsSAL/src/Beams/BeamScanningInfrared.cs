using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    #region class BeamScanningInfrared

    /// <summary>
    /// Class that represents beam scanning for IR beams.
    /// </summary>
    internal class BeamScanningInfrared : BeamScanningBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BeamScanningInfrared(ISessionInformation sessionInfo, string beamScanningObjectModelName) : base(sessionInfo, beamScanningObjectModelName)
        {
        }
    }
    #endregion // class BeamScanningInfrared
}
