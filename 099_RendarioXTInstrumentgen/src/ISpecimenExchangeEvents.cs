/*
 * Declares the dispatch event interface for specimen exchange, covering state changes,
 * controllability changes and a request to select a sample type. Each event has a
 * ComVisible(false) delegate with the same parameters, for managed subscribers. Calls arrive
 * through IDispatch by DispIds 1 to 3, so those ids must match the event source.
 */
namespace Rendario.XT.Instrument.gen
{
  /// <summary>
  /// Controllability here is an int rather than a bool, so handlers get the raw integer and decide
  /// for themselves how to read it.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenExchangeEvents_OnControllableChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int Controllable);

  /// <summary>
  /// The select-sample-type event carries no data; a handler only learns that it fired.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenExchangeEvents_OnSelectSampleTypeEventHandler();

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public delegate void ISpecimenExchangeEvents_OnStateChangedEventHandler([System.Runtime.InteropServices.InAttribute()] SpecimenExchangeState State);

  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  [System.Runtime.InteropServices.GuidAttribute("E1645154-7B7B-4F45-847A-B913482F9227")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISpecimenExchangeEvents
  {
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnStateChanged([System.Runtime.InteropServices.InAttribute()] SpecimenExchangeState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnControllableChanged([System.Runtime.InteropServices.InAttribute()] int Controllable);
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void OnSelectSampleType();
  }
}
