/*
 * Matches OnCloseValveAllowedChanged in IEBeamChargeNeutralizerEvents, and ComVisible(false) hides
 * this delegate type from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IEBeamChargeNeutralizerEvents_OnCloseValveAllowedChangedEventHandler([In()] bool closeAllowed);
}
