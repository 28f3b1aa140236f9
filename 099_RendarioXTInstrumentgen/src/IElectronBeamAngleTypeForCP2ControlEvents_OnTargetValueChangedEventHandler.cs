/*
 * Matches OnTargetValueChanged in IElectronBeamAngleTypeForCP2ControlEvents, taking the state, and
 * is hidden from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IElectronBeamAngleTypeForCP2ControlEvents_OnTargetValueChangedEventHandler([In()] enBeamAngleTypeForCP2 State);
}
