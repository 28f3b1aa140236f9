using System;
using System.Windows;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to initiate the auto source tilt alignment procedure.</summary>
    /// <remarks>This implementation of IAction is based on an object in a Rendario.XT.Common.gen.IInterfaceList.</remarks>
    internal class ElectronBeamAutoSourceTiltAlignment : ObjectModelAction, IAutoSourceTiltAlignment
    {
        /// <summary>Provides the ability to initiate the auto source tilt alignment procedure.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The name of the ObjectModel IInterfaceList object.</param>
        public ElectronBeamAutoSourceTiltAlignment(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {}
    }
}
