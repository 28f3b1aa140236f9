using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to write the Electron Beam Source Tilt deflector coil correction.</summary>
    /// <remarks>This implementation of ITargetValue is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as an pair copper control items.</remarks>
    internal class ElectronBeamSourceTilt : ObjectModelControlItemFloatPairMemoryTable, IElectronBeamSourceTilt
    {
        /// <summary>Provides the ability to write the Electron Beam Source Tilt deflector coil correction.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel IInterfaceList that is prefixed to the pair of numbers that are the actual control items (or buffered table) that hold the value.</param>
        public ElectronBeamSourceTilt(ISessionInformation sessionInfo, String objectName, String firstName, String secondName)
            : base(sessionInfo, objectName, firstName, secondName)
        {}
    }
}
