/*
 * Declares the imported COM event interface for raw image layers and a delegate with the same
 * empty signature as its OnImageChanged event, so a managed handler can be bound to it. The
 * interface is dispatch-only under a fixed GUID, so callers reach its member by dispatch ID rather
 * than by position.
 */
namespace Rendario.Imaging.gen
{
    #region ComImport event interfaces for IRawImageLayer

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IRawImageLayerEvents_OnImageChangedEventHandler();

    /// <summary>
    ///this interface contains events and is intended for internal use only.
    ///</summary>
    [global::System.Runtime.InteropServices.GuidAttribute("86904442-6B5A-4F05-A3E6-C4438CBECC8C")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface _IRawImageLayerEvents
    {
        /// <summary>
        /// The runtime supplies the body through InternalCall, and DispId 1 matches
        /// RawImageLayerEventIds.dispid_OnImageChanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnImageChanged();
    }

    #endregion
}
