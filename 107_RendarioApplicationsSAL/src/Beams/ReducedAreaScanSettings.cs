using System;
using System.Windows;

using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Scan Settings for the Ion and Electron Beams.
    /// </summary>
    class ReducedAreaScanSettings : ReducedAreaScanSettingsBase
    {
        /// <summary>
        /// Constructor for the instance of this class.
        /// </summary>
        /// <param name="sessionInfo">Object encapsulating ObjectModel interface so we can talk to the RENDARIO instrument.</param>
        /// <param name="beamScanningObjectName">Name of the beam scanning object.</param>
        /// <param name="beamType">The resolutions from the configuration are related to a specific beame</param>
        public ReducedAreaScanSettings(ISessionInformation sessionInfo, string beamScanningObjectName, Common.Metadata.BeamType beamType)
            : base(sessionInfo, beamScanningObjectName, beamType)
        {
        }
    }
}
