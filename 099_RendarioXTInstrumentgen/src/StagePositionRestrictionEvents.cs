/*
 * Declares the event interface by which a stage position restriction reports that its geometry
 * changed or that it became active or inactive. Each event has its own delegate type for .NET
 * handlers.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [InterfaceType(((short)(2)))]
    [Guid("7753D098-292A-49A0-A852-5B515451A6FC")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface IStagePositionRestrictionEvents
    {
        /// <summary>
        /// Carries no data, so a handler that needs the new geometry has to query the restriction
        /// for it.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GeometryChanged();
        
        /// <summary>
        /// isActive carries the new state, so a handler does not have to ask for it.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ActiveChanged(bool isActive);
    }
    
    [ComVisible(false)]
    public delegate void IStagePositionRestrictionEvents_GeometryChangedEventHandler();
    
    [ComVisible(false)]
    public delegate void IStagePositionRestrictionEvents_ActiveChangedEventHandler(bool isActive);
}
