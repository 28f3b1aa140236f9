/*
 * Managed face of a COM pattern shape object. Every member is an extern with no managed body, so
 * each call is handed by the runtime to the COM object that the class Guid selects. Creating an
 * instance with new activates that COM class, and the same object answers through the public
 * members and through whatever interface it is cast to. Most shape properties return parameter
 * interface objects rather than plain numbers, so values are reached through those objects.
 * Persistence uses XML strings, while list attachment and the milling steps are plain calls whose
 * rules live entirely in the COM object.
 */
namespace Rendario.XT.ViewServer.gen
{


/// <summary>
/// ClassInterfaceType.None exposes no automatic class interface, so COM clients see only the listed
/// interfaces. The ComSourceInterfaces string names the event source interface and ends in two null
/// characters, which is the terminator that attribute's list format expects; without them the event
/// interface name would not be found. The Guid is what activation uses, so changing it points this
/// wrapper at a different COM class.
/// </summary>
[global::System.Runtime.InteropServices.ComImport, global::System.Runtime.InteropServices.Guid("b7a2fb33-0bee-421b-a738-07e14789a6ba"), global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.ComSourceInterfaces("Rendario.XT.ViewServer.gen.IPatternPolyLineExEvents\0\0")]
public class PatternPolyLineExClass : IPatternPolyLineEx, PatternPolyLineEx, IPatternPolyLineExEvents_Event, IPatternShapeEx, IPatternShapeInternal, Rendario.XT.Common.gen.IXMLPersist
{
    /// <summary>
    /// Public Clone, reached through a class reference. DispId(18) fixes the dispatch number that
    /// late-bound IDispatch callers use, so it has to match the COM type's own id. The result is
    /// marshaled as an interface pointer and typed only as IPatternShape, so callers cast it to
    /// reach other interfaces.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispId(18)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Rendario.XT.Instrument.gen.IPatternShape Clone();

    /// <summary>
    /// ID and every other IPatternShapeEx member below is an explicit interface implementation,
    /// reachable only through an IPatternShapeEx reference and never through a
    /// PatternPolyLineExClass variable. The int comes back by value with no interface marshaling.
    /// </summary>
    extern int IPatternShapeEx.ID
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The enum value passes through unchanged, so its numbering has to agree with the COM side.
    /// </summary>
    extern global::Rendario.XT.Instrument.gen.enPatternType IPatternShapeEx.Type
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Beam returns a ParameterDBBeamType interface object, which is a different type from the
    /// enDBBeamType enum taken by SetScanFieldSize and SetDefaultBeamType.
    /// </summary>
    extern global::Rendario.XT.Instrument.gen.ParameterDBBeamType IPatternShapeEx.Beam
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DwellTime, like the ParameterFloat getters that follow, has only a getter, so the property
    /// itself can't be assigned through this wrapper. The returned interface is the only way to the
    /// value.
    /// </summary>
    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DwellTime
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// CenterX and CenterY are separate parameter objects, so a caller moving the shape deals with
    /// two objects rather than one point value.
    /// </summary>
    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterX
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.CenterY
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Rotation
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// GasType is the one ParameterString among these properties; the rest are float, integer,
    /// boolean or beam-type parameters.
    /// </summary>
    extern global::Rendario.XT.Common.gen.ParameterString IPatternShapeEx.GasType
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Defocus
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// PointCount, PassCount and Sequence return ParameterInteger objects rather than raw ints, so
    /// reading the count takes a second step through the returned object.
    /// </summary>
    extern global::Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PointCount
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RefreshTime
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamTime
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.PassCount
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.LoopTime
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalTime
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterInteger IPatternShapeEx.Sequence
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterBoolean IPatternShapeEx.Enable
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// This explicit Clone sits beside the public Clone, and C# treats the two as separate members.
    /// A call through an IPatternShapeEx reference lands here, not on the DispId-tagged method.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    extern global::Rendario.XT.Instrument.gen.IPatternShape IPatternShapeEx.Clone();

    /// <summary>
    /// Each get is a fresh call into the COM object, since no managed field caches the state.
    /// </summary>
    extern global::Rendario.XT.Instrument.gen.enPatternState IPatternShapeEx.State
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Blur
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.InteractionDiameter
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalDiameter
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumePerDose
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationSputterRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.Depth
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalVolumeSputterRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.SaturationCurrentDensity
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.MaximumDosePerArea
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeEtchRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeGasAssistedRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.VolumeDoseLimitedRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalLinearSputterRate
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.TotalBeamArea
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.DepthPerPass
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Application is the only IPatternShapeEx property here with a setter. The new value is
    /// marshaled in as an interface pointer, and [In] means nothing is copied back to the caller.
    /// </summary>
    extern PatternApplication IPatternShapeEx.Application
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    extern global::Rendario.XT.Common.gen.ParameterFloat IPatternShapeEx.RelativeInteractionDiameter
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// MinimumBeamCurrent and MaximumHFW return plain doubles rather than parameter objects, so the
    /// caller gets a number with no way to set it through this member.
    /// </summary>
    extern double IPatternShapeEx.MinimumBeamCurrent
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    extern double IPatternShapeEx.MaximumHFW
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Public virtual extern methods like this one can be called straight on a class reference.
    /// Because they are virtual, a subclass could override them, but the base call still goes to
    /// the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void DetachFromImagingPatternList();

    /// <summary>
    /// The beam arrives as an enum and the size as a double, both passed by value. For example,
    /// SetScanFieldSize(beam, 0.0) sends zero unchecked, because the managed side holds no
    /// validation.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetScanFieldSize([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enDBBeamType enBeamType, [global::System.Runtime.InteropServices.In] double value);

    /// <summary>
    /// The list is passed as an IPatternListInternal interface pointer. DetachFromParentList below
    /// takes no argument, so the caller never says which list to leave.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void AttachToParentList([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IPatternListInternal List);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void DetachFromParentList();

    /// <summary>
    /// The sequence number is a plain int with no range check in managed code, so any bounds are
    /// the COM object's to enforce.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetSequenceDirect([global::System.Runtime.InteropServices.In] int SequenceNumber);

    /// <summary>
    /// PrepareForMill, PrepareForParallelMill and CleanupAfterMill take no arguments and return
    /// nothing, and this wrapper enforces no call order among them.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void PrepareForMill();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void PrepareForParallelMill();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void CleanupAfterMill();

    /// <summary>
    /// IsValid returns void, so its outcome can only reach the caller as a failing HRESULT. With no
    /// PreserveSig set, the runtime raises that failure as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void IsValid();

    /// <summary>
    /// SetLoopCount passes the count by value; unlike most setters here it carries no explicit
    /// [In], which leaves the default by-value marshaling in effect.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetLoopCount(int LoopCount);

    /// <summary>
    /// Because the parameter is ref, the caller must pass an initialized variable and reads the
    /// result from that same variable afterwards. For example, int n = 0; GetLoopCount(ref n);
    /// leaves the count in n.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void GetLoopCount(ref int LoopCount);

    /// <summary>
    /// Takes the same enDBBeamType enum as SetScanFieldSize, passed by value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetDefaultBeamType([global::System.Runtime.InteropServices.In] global::Rendario.XT.Instrument.gen.enDBBeamType BeamType);

    /// <summary>
    /// The access level comes in as an enAccessType from the Common namespace, not from the
    /// Instrument types used for beams.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetBeamTypeAccess([global::System.Runtime.InteropServices.In] global::Rendario.XT.Common.gen.enAccessType AccessType);

    /// <summary>
    /// With no MarshalAs on the return, COM interop marshals this bool as a VARIANT_BOOL by
    /// default, so changing the attribute would change how the COM result is read.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool IsExcluded();

    /// <summary>
    /// The XML goes across as a BSTR that the runtime allocates for the call and frees afterwards,
    /// so the caller keeps an ordinary string.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Load([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string xmlString);

    /// <summary>
    /// The XML comes back through an out BSTR, so the caller's variable needs no initial value. The
    /// runtime turns it into a managed string and releases the native copy.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Save([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string xmlString);
}
}
