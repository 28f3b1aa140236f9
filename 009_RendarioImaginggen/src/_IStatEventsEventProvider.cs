/*
 * Declares the dispatch event interface that StatClass names as its event source, along with the
 * matching parameterless delegate for managed handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.Imaging.gen
{
  [ComVisible(false)]
  public delegate void _IStatEvents_OnStatsChangedEventHandler();

  [TypeLibType(TypeLibTypeFlags.FDispatchable)]
  [Guid("59A67B2A-5FB6-4703-AC9D-5C091DA2E00F")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComImport]
  public interface _IStatEvents
  {
    /// <summary>
    /// Raised through IDispatch with dispatch ID 1.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnStatsChanged();
  }
}
