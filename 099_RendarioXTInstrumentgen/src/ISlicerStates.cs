/*
 * Declares a dual COM collection of enSlicerControllerState values that can be read by index,
 * enumerated with foreach, counted, and mapped between states and their names. Name lookup,
 * membership testing and name retrieval are parameterized COM properties. C# cannot declare those
 * by name, so they appear as SpecialName get_ methods that callers invoke directly.
 */
namespace Rendario.XT.Instrument.gen
{

  [System.Runtime.InteropServices.GuidAttribute("2B1568B4-F74F-4FB5-B4B8-2B0BD7261853")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
  [System.Runtime.InteropServices.ComImport()]
  public interface ISlicerStates : System.Collections.IEnumerable
  {
    
    /// <summary>
    /// DispId 0 makes the indexer the collection's default member for dispatch clients.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    enSlicerControllerState this[[System.Runtime.InteropServices.InAttribute()] int Index]
    {
      [System.Runtime.InteropServices.DispIdAttribute(0)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned COM IEnumVARIANT in a
    /// .NET IEnumerator, and new hides the IEnumerable method, so foreach on this interface type
    /// binds here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    new System.Collections.IEnumerator GetEnumerator();
    
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    int Count
    {
      [System.Runtime.InteropServices.DispIdAttribute(2)]
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Pairs with get_NameByState: this one maps a BSTR name to a state, and the other maps a state
    /// back to a BSTR name.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    enSlicerControllerState get_StateByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    
    /// <summary>
    /// Tests whether a state belongs to this collection without enumerating it.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool get_IsStateMember([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    string get_NameByState([System.Runtime.InteropServices.InAttribute()] enSlicerControllerState State);
  }
}
