/*
 * Matches OnError in IElectronBeamAngleTypeForCP2ControlEvents, keeping its HRESULT marshaling,
 * and is hidden from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IElectronBeamAngleTypeForCP2ControlEvents_OnErrorEventHandler([MarshalAs(UnmanagedType.Error), In()] int Error);
}
