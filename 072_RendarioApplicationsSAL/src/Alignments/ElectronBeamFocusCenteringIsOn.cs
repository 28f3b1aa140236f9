using System;
using BA = Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>Provides the ability to control the automatic focus centering function to (track the focus).</summary>
    /// <remarks>This implementation of Controllable is based on an object in a Rendario.XT.Common.gen.IInterfaceList which is accessable as a control item.</remarks>
    class ElectronBeamFocusCenteringIsOn : ObjectModelControlItemBoolean, IElectronBeamFocusCenteringIsOn
    {
        /// <summary>Provides the ability to turn the ElectronBeamColumn Focus Centering mode on or off.</summary>
        /// <param name="sessionInfo">The connection to the ObjectModel server (and instrument implementation).</param>
        /// <param name="objectName">The fully qualified name of the control item: i.e. prefix with the IInterfaceList type object name</param>
        public ElectronBeamFocusCenteringIsOn(ISessionInformation sessionInfo, String objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
