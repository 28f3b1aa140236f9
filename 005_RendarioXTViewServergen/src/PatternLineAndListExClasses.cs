/*
 * Declares two COM-imported classes, one for a line pattern shape and one for a list of pattern
 * shapes, and none of their members has a managed body, so every call goes through the runtime to
 * the COM object behind the wrapper. The two types meet through interface arguments: the list's
 * Add takes an IPatternShapeEx, and the shape's AttachToParentList takes an IPatternListInternal,
 * which the list class implements. Both persist themselves as XML text passed as BSTRs through
 * Load and Save. Both also raise COM events that the runtime maps onto the event interfaces named
 * in their attributes. Members written as explicit interface implementations can only be reached
 * through a reference of that interface type.
 */
namespace Rendario.XT.ViewServer.gen
{
  using System;
  using System.Runtime.InteropServices;

  // Generated class wrapping COM class PatternLineEx
  // Coclass interface       : PatternLineEx
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("72C3FDD6-9DF3-4408-9C6E-C2AEEAD98E77")]
  [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternLineExEvents\0\0")]
  public class PatternLineExClass : IPatternLineEx, PatternLineEx, IPatternLineExEvents_Event, Rendario.XT.Common.gen.IXMLPersist, IPatternShapeEx, IPatternShapeInternal
  {
    /// <summary>
    /// DispId 18 is the number late-bound IDispatch callers use for this public Clone. The explicit
    /// IPatternShapeEx.Clone below is a separate slot with the same return type, so both paths hand
    /// back an IPatternShape from the instrument namespace.
    /// </summary>
    [DispId(18)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public extern virtual Rendario.XT.Instrument.gen.IPatternShape Clone();

    [return: MarshalAs(UnmanagedType.Interface)]
    extern Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();

    /// <summary>
    /// The managed string is marshaled to the COM object as a BSTR. A failing HRESULT from the
    /// object is thrown as a COMException, because no member here uses PreserveSig.
    /// </summary>
    public extern virtual void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);

    /// <summary>
    /// The COM side allocates the BSTR. The marshaler converts it into the managed out string and
    /// frees the native copy, so callers manage no native memory.
    /// </summary>
    public extern virtual void Save([Out, MarshalAs(UnmanagedType.BStr)] out string xmlString);

    /// <summary>
    /// ID, Type, State, MinimumBeamCurrent and MaximumHFW return plain values. Every other
    /// read-only IPatternShapeEx property returns a parameter interface object wrapped by the
    /// runtime, not a number.
    /// </summary>
    extern int IPatternShapeEx.ID { get; }

    extern Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type { get; }

    /// <summary>
    /// The getter returns an interface pointer, which the runtime wraps, so callers read or change
    /// the beam through that parameter object rather than through a setter here.
    /// </summary>
    extern Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State { get; }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Application is the only IPatternShapeEx property in this class with a setter. The value
    /// passes both ways as a COM interface pointer.
    /// </summary>
    extern PatternApplication IPatternShapeEx.Application
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;

      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    extern Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    extern double IPatternShapeEx.MinimumBeamCurrent { get; }

    extern double IPatternShapeEx.MaximumHFW { get; }

    public extern virtual void DetachFromImagingPatternList();

    /// <summary>
    /// The beam type argument selects which scan field is set. The list offers separate electron
    /// and ion setters that take control items instead of a raw double.
    /// </summary>
    public extern virtual void SetScanFieldSize([In] Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [In] double value);

    /// <summary>
    /// A PatternListExClass instance can be passed here because it implements IPatternListInternal.
    /// DetachFromParentList takes no argument and is the counterpart call.
    /// </summary>
    public extern virtual void AttachToParentList([In, MarshalAs(UnmanagedType.Interface)] IPatternListInternal List);

    public extern virtual void DetachFromParentList();

    public extern virtual void SetSequenceDirect([In] int SequenceNumber);

    public extern virtual void PrepareForMill();

    public extern virtual void PrepareForParallelMill();

    public extern virtual void CleanupAfterMill();

    /// <summary>
    /// IsValid returns nothing, so its outcome reaches the caller only as normal return or as a
    /// COMException from a failing HRESULT.
    /// </summary>
    public extern virtual void IsValid();

    public extern virtual void SetLoopCount(int LoopCount);

    /// <summary>
    /// Because the argument is ref, C# requires the caller's variable to be assigned before the
    /// call. The COM side may then overwrite it with the loop count, the counterpart of
    /// SetLoopCount.
    /// </summary>
    public extern virtual void GetLoopCount(ref int LoopCount);

    public extern virtual void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

    public extern virtual void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);

    public extern virtual bool IsExcluded();
      /// <summary>
      /// The line geometry parameters StartX through Pitch are public on the class itself, unlike
      /// the IPatternShapeEx members above, so they need no cast. Each returns a ParameterFloat
      /// object rather than a double.
      /// </summary>
      public virtual extern Rendario.XT.Common.gen.ParameterFloat StartX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat StartY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat EndX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat EndY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat Length { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat Overlap { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
      public virtual extern Rendario.XT.Common.gen.ParameterFloat Pitch { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
  }


  // Generated class wrapping COM class PatternListEx
  // Coclass interface       : PatternListEx
  [ComImport]
  [TypeLibType((short)2)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("B98E030F-6EA9-4B54-A6C6-DF1544744E02")]
  [ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternListExEvents\0\0")]
  public class PatternListExClass : IPatternListEx, PatternListEx, IPatternListExEvents_Event, Rendario.XT.Common.gen.IXMLPersist, IConnection, IPatternListInternal, IPatternListEx2, System.Collections.IEnumerable
  {
    /// <summary>
    /// DispId -4 is the standard COM number for the _NewEnum enumerator. The custom marshaler turns
    /// the returned IEnumVARIANT into an IEnumerator, which lets C# foreach walk the list; each
    /// item arrives as object and must be cast to a shape interface.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public extern virtual System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// Any IPatternShapeEx can be added, which includes PatternLineExClass instances.
    /// </summary>
    [DispId(2)]
    public extern virtual void Add([In, MarshalAs(UnmanagedType.Interface)] IPatternShapeEx pShape);

    /// <summary>
    /// The item is identified by an int, not by a shape reference.
    /// </summary>
    [DispId(3)]
    public extern virtual void Remove([In] int Item);

    public extern virtual void Load([In, MarshalAs(UnmanagedType.BStr)] string xmlString);

    public extern virtual void Save([Out, MarshalAs(UnmanagedType.BStr)] out string xmlString);

    /// <summary>
    /// Connect receives its target as a BSTR string, while Bind takes an IDispatch object, so the
    /// two calls hand the list different kinds of input.
    /// </summary>
    public extern virtual void Connect([In, MarshalAs(UnmanagedType.BStr)] string Connection);

    public extern virtual void Bind([In, MarshalAs(UnmanagedType.IDispatch)] object pAggregate);

    /// <summary>
    /// The electron and ion scan field setters come in two forms each: these take any
    /// IUnknown-marshaled object, while the CI4 variants take a typed ControlItemFloat.
    /// </summary>
    public extern virtual void SetElectronScanFieldSizeCI([In, MarshalAs(UnmanagedType.IUnknown)] object value);

    public extern virtual void SetIonScanFieldSizeCI([In, MarshalAs(UnmanagedType.IUnknown)] object value);

    /// <summary>
    /// Both beam indexes are set in one call, and GetBeamIndex returns both through out parameters
    /// in the same order, electron first.
    /// </summary>
    public extern virtual void SetBeamIndex([In] int ElectronBeamIndex, [In] int IonBeamIndex);

    public extern virtual void GetBeamIndex(out int ElectronBeamIndex, out int IonBeamIndex);

    /// <summary>
    /// Callers pass the shape's ID together with its old and new sequence numbers.
    /// </summary>
    public extern virtual void SequenceNumberChanged([In] int ShapeID, [In] int OldSequenceNumber, [In] int NewSequenceNumber);

    /// <summary>
    /// UnmanagedType.Struct marshals the out object as a COM VARIANT. The runtime unpacks its
    /// contents into a managed object that callers must cast to use.
    /// </summary>
    public extern virtual void GetItemsOnSequenceNumber([In] int SequenceNumber, [Out, MarshalAs(UnmanagedType.Struct)] out object SafeArrayOfPatternShapes);

    /// <summary>
    /// The list and the line shape each declare a PrepareForParallelMill. Only the list declares
    /// CleanupAfterParallelMill; the shape's cleanup method is CleanupAfterMill.
    /// </summary>
    public extern virtual void PrepareForParallelMill();

    public extern virtual void CleanupAfterParallelMill();

    public extern virtual void PatternTimeChanged();

    public extern virtual void IsValid();

    /// <summary>
    /// DisconnectParameters takes no argument, so it acts on the list as a whole.
    /// </summary>
    public extern virtual void DisconnectParameters();

    public extern virtual void SetElectronScanFieldSizeCI4([In, MarshalAs(UnmanagedType.Interface)] Rendario.XT.Common.gen.ControlItemFloat value);

    public extern virtual void SetDefaultBeamType([In] Rendario.XT.Instrument.gen.enDBBeamType BeamType);

    public extern virtual void SetBeamTypeAccess([In] Rendario.XT.Common.gen.enAccessType AccessType);

    public extern virtual void SetIonScanFieldSizeCI4([In, MarshalAs(UnmanagedType.Interface)] Rendario.XT.Common.gen.ControlItemFloat value);

    /// <summary>
    /// The pattern ID comes back through an out int and is not a return value, so callers must
    /// supply a variable to receive it.
    /// </summary>
    public extern virtual void GetPatternID([In] int Index, out int PatternID);
      /// <summary>
      /// Mode is declared on the class itself and returns a ParameterMillMode object, not an enum
      /// value.
      /// </summary>
      public virtual extern Rendario.XT.Instrument.gen.ParameterMillMode Mode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }
  }
}
