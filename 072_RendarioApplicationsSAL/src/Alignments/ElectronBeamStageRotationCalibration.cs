using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to set the electron beam stage rotation deflector coil correction.</summary>
    /// <remarks>This implementation of ITargetValue is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as a single float copper control item.</remarks>
    internal class ElectronBeamStageRotationCalibration : ObjectModelControlItemFloat<Angle>, IStageRotationCalibration
    {
        /// <summary>Provides the ability to set the electron beam stage rotation deflector coil correction.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel IControlItem object.</param>
        public ElectronBeamStageRotationCalibration(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
