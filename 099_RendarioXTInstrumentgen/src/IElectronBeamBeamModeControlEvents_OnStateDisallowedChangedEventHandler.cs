/*
 * Matches OnStateDisallowedChanged in IElectronBeamBeamModeControlEvents, taking the mode, and is
 * hidden from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IElectronBeamBeamModeControlEvents_OnStateDisallowedChangedEventHandler([In()] enEBeamMode State);
}
