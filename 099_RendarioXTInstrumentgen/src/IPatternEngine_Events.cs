/*
 * Declares the handler signatures for the engine's progress, remaining-time and state-change
 * events, and ComVisible(false) keeps these delegates hidden from COM clients.
 */
namespace Rendario.XT.Instrument.gen {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void IPatternEngineEvents_OnProgressChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Progress) ;
    
    [ComVisible(false)]
    public delegate void IPatternEngineEvents_OnRemainingTimeChangedEventHandler([System.Runtime.InteropServices.InAttribute()] double RemainingTime) ;
    
    /// <summary>
    /// The handler receives the new state as an enPatterningState enum value.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPatternEngineEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] enPatterningState State) ;
}
