/*
 * Declares the managed COM interop types for a connector object whose methods run in unmanaged
 * code. IConnector exposes Connect, which takes a composite image, a raw image layer and a layer
 * manager, and Disconnect. _IConnectorEvents is the dispatch-only outgoing interface through which
 * the object reports image changes and full-frame mode changes. CompositeImageConnectorClass is
 * the creatable class that carries both, and the two delegate types are how managed code
 * subscribes to its events.
 */
namespace Rendario.XT.Gui.gen
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    // Delegate declaration

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IConnectorEvents_OnImageChangedEventHandler();

    /// <summary>
    /// Matches the signature of _IConnectorEvents.FullFrameModeChanged, so the sink helper can pass
    /// the boolean straight to a subscribed handler; ComVisible(false) keeps both delegates out of
    /// what COM sees.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IConnectorEvents_FullFrameModeChangedEventHandler(Boolean fullFrame);
    
    /// <summary>
    /// FDual makes the interface callable both through its vtable and through IDispatch;
    /// FNonExtensible says its dispatch members are fixed to those listed.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("7028192B-66D9-4518-B3F9-9ABE36091AC8")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IConnector
    {
        
        /// <summary>
        /// This DispId must equal the one on CompositeImageConnectorClass.Connect, since late-bound
        /// callers invoke by number, not by name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Connect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.XT.Imaging.gen.CompositeImage pICompositeImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImageLayer pIImageLayer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.Imaging.gen.LayerMgr pILayerMgr);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect();
    }
    
    /// <summary>
    /// Dispatch-only: the unmanaged source calls these members through IDispatch by DispId, which
    /// is why the sink helper implements it and why the event provider looks up the connection
    /// point using this interface's GUID.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("4929EDD1-83A3-4C79-A43C-2DA18C933042")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _IConnectorEvents
    {
        
        /// <summary>
        /// DispIds 1 and 2 decide which sink method an incoming event reaches; swapping them would
        /// send image changes to the full-frame handler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x00000001)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnImageChanged();
        
        [System.Runtime.InteropServices.DispIdAttribute(0x00000002)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FullFrameModeChanged(bool fullFrame);
    }
    
    /// <summary>
    /// With ComImport and FCanCreate, constructing this class creates the unmanaged object by its
    /// class GUID; ClassInterfaceType.None exposes only the listed interfaces, and
    /// ComSourceInterfaces names _IConnectorEvents as the event source, the string ending in null
    /// separators.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Gui.gen._IConnectorEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6202C07C-A5C0-40AC-AE7D-BA5E004C7BE7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class CompositeImageConnectorClass : IConnector, CompositeImageConnector, _IConnectorEvents_Event
    {
        
        /// <summary>
        /// There is no managed body: extern with InternalCall and a runtime code type makes each
        /// call go to the unmanaged object, with all three arguments passed inward only, as COM
        /// interface pointers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Connect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.XT.Imaging.gen.CompositeImage pICompositeImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.Imaging.gen.IRawImageLayer pIImageLayer, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rendario.Imaging.gen.LayerMgr pILayerMgr);
        
        /// <summary>
        /// Shares its DispId with IConnector.Disconnect, so calls through the class or the
        /// interface reach the same unmanaged method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect();
    }
}
