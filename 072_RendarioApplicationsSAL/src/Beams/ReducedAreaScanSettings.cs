namespace Rendario.Applications.SAL.Beams
{
	using Rendario.Applications.SAL.Infrastructure;
    using System.Collections.Generic;

    /// <summary>
    /// The reduced area scan settings.
    /// </summary>
    internal class ReducedAreaScanSettings : ReducedAreaScanSettingsBase
    {
        /// <summary>Initializes a new instance of the <see cref="ReducedAreaScanSettings"/> class.</summary>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="beamScanningObjectName">Name of the beam scanning object.</param>
        /// <param name="platformSupportedColorDepths">Platform supported color depths.</param>
        public ReducedAreaScanSettings(
            ISessionInformation sessionInfo,
            string beamScanningObjectName,
            IList<int> platformSupportedColorDepths)
            : base(sessionInfo, beamScanningObjectName, platformSupportedColorDepths)
        {
        }
    }
}
