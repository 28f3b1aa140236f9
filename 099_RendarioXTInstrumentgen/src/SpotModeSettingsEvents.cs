/*
 * Declares the event interface on which the COM side reports a new spot position, along with a
 * delegate type of the same signature for .NET handlers.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [InterfaceType(((short)(2)))]
    [Guid("C8F70BF6-5D64-44CC-BEC7-5419E704E67B")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface ISpotModeSettingsEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnPositionChanged([In()] double x, [In()] double y);
    }
    
    /// <summary>
    /// ComVisible(false) keeps this delegate type hidden from COM. Its two doubles mirror
    /// OnPositionChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISpotModeSettingsEvents_OnPositionChangedEventHandler([In()] double x, [In()] double y);
}
