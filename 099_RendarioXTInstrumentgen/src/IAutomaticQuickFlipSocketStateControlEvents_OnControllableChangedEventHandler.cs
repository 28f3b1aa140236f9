/*
 * Handler shape for a socket controllable-flag change, receiving the new bool.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.InteropServices;


    [ComVisible(false)]
    public delegate void IAutomaticQuickFlipSocketStateControlEvents_OnControllableChangedEventHandler([In] bool Value);
}
