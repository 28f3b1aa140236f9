/*
 * Defines a dispatch-only event with no arguments that signals a change in the available grids,
 * and a matching delegate for .NET handlers.
 */
namespace Rendario.XT.Instrument.gen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("77E8C1BA-33E8-48B1-B89C-8E28C436EB8B")]
    [ComImport]
    public interface IGridHolderProviderEvents
    {
        /// <summary>
        /// The event carries no data, so a handler has to query the provider again to learn what
        /// changed.
        /// </summary>
        [DispId(741)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AvailableGridsChanged();
    }

    [ComVisible(false)]
    public delegate void IGridHolderProviderEvents_AvailableGridsChangedEventHandler();
}
