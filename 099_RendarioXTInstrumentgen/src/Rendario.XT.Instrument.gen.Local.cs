/*
 * Declares TLD as a COM interface that joins ITLD, IDetector and detector events; calling new
 * TLD() creates a TLDClass, and calls go through IDispatch.
 */
using System.Runtime.InteropServices;
namespace Rendario.XT.Instrument.gen
{
    [ComImport, ComEventInterface(typeof(IDetectorEvents), typeof(IDetectorEvents_EventProvider)), CoClass(typeof(TLDClass)), Guid("07005390-8753-4C29-9ACF-12C4C25841C4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TLD : ITLD, IDetectorEvents_Event, IDetector
    {
    }
}
