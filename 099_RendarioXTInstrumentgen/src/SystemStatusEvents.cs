/*
 * Declares the event interface that reports changes on status nodes identified by an integer id,
 * with one delegate type per event. OnNodeStatusChanged passes the new ModuleStatus along with the
 * id. OnNodeReasonChanged passes only the id, so a handler has to read the new reason texts
 * itself.
 */
namespace Rendario.XT.Instrument.gen
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// OnNodeStatusChanged is both the default member and DispId 0, so the two must name the same
    /// method.
    /// </summary>
    [DefaultMemberAttribute("OnNodeStatusChanged")]
    [InterfaceType(((short)(2)))]
    [Guid("25165D69-5F80-4B86-8A62-2A39DA9624F1")]
    [TypeLibType(((short)(4096)))]
    [ComImport()]
    public interface ISystemStatusEvents
    {
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNodeStatusChanged([In()] int NodeId, [In()] ModuleStatus Status);
        
        /// <summary>
        /// Only the node id arrives here. The changed reason itself is not passed.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNodeReasonChanged([In()] int NodeId);
    }
    
    [ComVisible(false)]
    public delegate void ISystemStatusEvents_OnNodeStatusChangedEventHandler([In()] int NodeId, 
                                                                             [In()] ModuleStatus Status);
    
    [ComVisible(false)]
    public delegate void ISystemStatusEvents_OnNodeReasonChangedEventHandler([In()] int NodeId);
}
