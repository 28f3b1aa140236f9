/*
 * Matches OnValveStateChanged in IEBeamChargeNeutralizerEvents, taking the OnOffSwitchState, and
 * ComVisible(false) hides it from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IEBeamChargeNeutralizerEvents_OnValveStateChangedEventHandler([In()] OnOffSwitchState State);
}
