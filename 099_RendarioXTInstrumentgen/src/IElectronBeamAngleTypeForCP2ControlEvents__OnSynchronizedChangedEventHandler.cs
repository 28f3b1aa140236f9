/*
 * Matches _OnSynchronizedChanged with its int argument, and ComVisible(false) hides this delegate
 * type from COM.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisible(false)]
    public delegate void IElectronBeamAngleTypeForCP2ControlEvents__OnSynchronizedChangedEventHandler([In()] int Value);
}
