#pragma warning disable 1591

namespace IomOpticsRCW {


    /// <summary>
    /// The ComSourceInterfaces string names the event interface the COM object raises, in the
    /// attribute's format: names separated by a null character and the list ended by two.
    /// ClassInterfaceType.None means no class interface is exposed, so callers work through the
    /// listed interfaces. The class implements both IOpticsDegradation2 and IOpticsDegradation, and
    /// the explicit members further down serve calls made through the older interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IOpticsDegradationEvents\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("48897FAF-C855-49DD-B9A5-A8C0FFF91D0D")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CoOpticsDegradation2Class : IOpticsDegradation2, CoOpticsDegradation2, IOpticsDegradationEvents_Event, IOpticsDegradation {
        
        /// <summary>
        /// The state structure is filled by the COM object and marshaled back through the out
        /// parameter, so the caller's variable holds whatever the object wrote. The wrapper adds no
        /// checking or defaults of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDegradationState(out tag_OpticsStateInformation opticsStateInfo);
        
        /// <summary>
        /// Forwarded straight to the COM object. Nothing in the wrapper tracks whether a recovery
        /// is already running, so calling this twice sends two separate requests.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartRecover();
        
        /// <summary>
        /// The wrapper does not check that StartRecover was called first. Any blocking or ordering
        /// behaviour belongs to the COM object, and the managed caller's thread stays inside this
        /// call until the object returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WaitForRecoverFinish();
        
        /// <summary>
        /// Explicit implementation for IOpticsDegradation. A reference cast to that interface
        /// dispatches through its own method table instead of through IOpticsDegradation2's, yet it
        /// still acts on the same COM object as the public member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IOpticsDegradation.GetDegradationState(out tag_OpticsStateInformation opticsStateInfo);
        
        /// <summary>
        /// Same pattern as the public StartRecover: callers that hold only an IOpticsDegradation
        /// reference reach the underlying object through this entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IOpticsDegradation.StartRecover();
        
        /// <summary>
        /// Completes the IOpticsDegradation set. Together with the two members above, it lets this
        /// class stand in for CoOpticsDegradationClass wherever only the older interface is
        /// expected.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IOpticsDegradation.WaitForRecoverFinish();
    }
    
    /// <summary>
    /// Creatable wrapper for a separate class ID that implements only IOpticsDegradation. Because
    /// its public members already satisfy that interface, it needs no explicit implementations. It
    /// raises the same event interface as the class above.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IOpticsDegradationEvents\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("29BD85A2-75B5-4DB6-8824-E685BAA21033")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CoOpticsDegradationClass : IOpticsDegradation, CoOpticsDegradation, IOpticsDegradationEvents_Event {
        
        /// <summary>
        /// Same contract as the member of the same name in CoOpticsDegradation2Class: the COM
        /// object fills the state structure through the out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDegradationState(out tag_OpticsStateInformation opticsStateInfo);
        
        /// <summary>
        /// Forwarded unchanged. This wrapper keeps no state about whether a recovery is in
        /// progress.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartRecover();
        
        /// <summary>
        /// Completes the IOpticsDegradation members. Any waiting or timing behaviour is left to the
        /// COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WaitForRecoverFinish();
    }
    
    /// <summary>
    /// Although the class name ends in 2, it implements IStemFocus3 and raises IStemFocus3Events.
    /// Code that needs these members should therefore type its references by that interface.
    /// Intensity and objective focus each expose a raw value, a value in meters, and a defocus with
    /// its own reset.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IStemFocus3Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A8DC6E9C-F018-4F01-9F9C-1F6E8FF2E97B")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CoStemFocus2Class : IStemFocus3, CoStemFocus2, IStemFocus3Events_Event {
        
        /// <summary>
        /// Returns the raw intensity focus value exactly as the COM object reports it. The wrapper
        /// performs no conversion between this value and the meters value below. Whatever relation
        /// links them is computed on the COM side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetRawIntensityFocus();
        
        /// <summary>
        /// The In attribute marshals the double into the call only; nothing is copied back. Range
        /// checking, if any, is done by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRawIntensityFocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// A second view of the intensity focus, reported in meters. It is read separately from the
        /// raw value, so two consecutive reads need not come from the same moment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetIntensityFocusInMeters();
        
        /// <summary>
        /// Sets intensity focus in meters. Callers should not assume this also updates a cached raw
        /// value, because this wrapper caches nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetIntensityFocusInMeters([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Defocus is read and written separately from the focus values above. How the two combine
        /// is not visible in this wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetIntensityDefocus();
        
        /// <summary>
        /// Passes the defocus value in only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetIntensityDefocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Takes no arguments. The value the defocus returns to after a reset is chosen by the COM
        /// object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetIntensityDefocus();
        
        /// <summary>
        /// Objective counterpart of GetRawIntensityFocus, with the same raw-versus-meters split and
        /// no conversion in the wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetRawObjectiveFocus();
        
        /// <summary>
        /// Input-only double, forwarded unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRawObjectiveFocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Objective focus in meters, read independently of the raw objective value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetObjectiveFocusInMeters();
        
        /// <summary>
        /// Writes objective focus in meters through the COM interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetObjectiveFocusInMeters([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Objective defocus, kept apart from the objective focus values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetObjectiveDefocus();
        
        /// <summary>
        /// Passes the objective defocus value in only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetObjectiveDefocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Resets objective defocus. It is independent of ResetIntensityDefocus, so resetting one
        /// leaves the other as it was.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetObjectiveDefocus();
    }
    
    /// <summary>
    /// Focus wrapper that implements ITemFocus3 and raises ITemFocus3Events, though the class name
    /// ends in 2. It has a single focus with raw and meters accessors plus a defocus with a reset,
    /// rather than the separate intensity and objective sets of the STEM class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.ITemFocus3Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6F3F1186-1D0A-4B92-A87A-D6CF9EDB42B5")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CoTemFocus2Class : ITemFocus3, CoTemFocus2, ITemFocus3Events_Event {
        
        /// <summary>
        /// Raw focus value as reported by the COM object, with no conversion done here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetRawFocus();
        
        /// <summary>
        /// Input-only double, forwarded unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRawFocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Focus in meters, read independently of the raw value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetFocusInMeters();
        
        /// <summary>
        /// Writes focus in meters. This wrapper keeps no cached raw value that would need updating.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFocusInMeters([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Defocus is separate from the focus values above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetDefocus();
        
        /// <summary>
        /// Passes the defocus value in only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDefocus([global::System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Resets defocus to whatever value the COM object chooses.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetDefocus();
    }
    
    /// <summary>
    /// TypeLibTypeFlags.FCanCreate records that the type library marks this class as creatable,
    /// which matches constructing it with new. Column2_1Class through Column2_4Class share this
    /// member set and the IColumn2Events source interface but have different class IDs. The
    /// higher-numbered classes add explicit implementations of the lower-numbered interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IColumn2Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("063ADB3F-BECF-4399-8564-4479DD1EC2FA")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Column2_1Class : IColumn2_1, Column2_1, IColumn2Events_Event {
        
        /// <summary>
        /// UnmanagedType.Interface marshals the result as a COM interface pointer, and the runtime
        /// hands it back wrapped as a managed IColumnMode2 object. That wrapper holds a reference
        /// on the COM mode object until the garbage collector or Marshal.ReleaseComObject releases
        /// it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IColumnMode2 GetMode();
        
        /// <summary>
        /// The mode argument is marshaled in as an interface pointer. An IColumnMode2 obtained from
        /// GetMode therefore passes its underlying COM object rather than a copy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// The scan rotation value is returned as the COM object reports it, and no unit conversion
        /// happens here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetScanRotation();
        
        /// <summary>
        /// The parameter is named Angle. The wrapper applies no normalisation, so wrapping or range
        /// limits are up to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// Blanking and unblanking are separate calls with no state kept in the wrapper, so
        /// GetBeamBlanked is the way to learn the current state.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BlankBeam();
        
        /// <summary>
        /// Requests unblanking through the COM object. Whether a forced blank can override this is
        /// reported separately by GetForcedBlankState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnblankBeam();
        
        /// <summary>
        /// Returns the blanked flag as the COM object reports it at the moment of the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetBeamBlanked();
        
        /// <summary>
        /// ComAliasName records the type library alias for the enum return type. This forced state
        /// is a separate query from the plain bool of GetBeamBlanked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        public virtual extern enForcedBlankState GetForcedBlankState();
    }
    
    /// <summary>
    /// Same members and event interface as Column2_1Class, but it implements IColumn2_2 under its
    /// own class ID. It has no explicit members because its public ones already satisfy that
    /// interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IColumn2Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0EE70D9D-B747-4EF2-BD84-5AD3F1E8DD95")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Column2_2Class : IColumn2_2, Column2_2, IColumn2Events_Event {
        
        /// <summary>
        /// Returns the current mode wrapped as an IColumnMode2 interface pointer, marshaled the
        /// same way as in Column2_1Class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IColumnMode2 GetMode();
        
        /// <summary>
        /// Passes the mode in as an interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// Scan rotation read as reported by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetScanRotation();
        
        /// <summary>
        /// Writes the scan rotation angle without any conversion.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// Requests blanking. The wrapper does not track the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BlankBeam();
        
        /// <summary>
        /// Requests unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnblankBeam();
        
        /// <summary>
        /// Current blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetBeamBlanked();
        
        /// <summary>
        /// Forced blank state, returned under the type library enum alias.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        public virtual extern enForcedBlankState GetForcedBlankState();
    }
    
    /// <summary>
    /// Implements IColumn2_3 and also lists IColumn2_2. The public members serve IColumn2_3, and
    /// the explicit block below serves callers that cast to IColumn2_2, so both reach the same COM
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IColumn2Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("53A201F5-D783-4FEE-A5FD-7DED18C69F99")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Column2_3Class : IColumn2_3, Column2_3, IColumn2Events_Event, IColumn2_2 {
        
        /// <summary>
        /// Public members are reached through the class or through IColumn2_3.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IColumnMode2 GetMode();
        
        /// <summary>
        /// Mode is passed in as an interface pointer, as in the other column classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// Reads scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetScanRotation();
        
        /// <summary>
        /// Writes scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// Requests blanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BlankBeam();
        
        /// <summary>
        /// Requests unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnblankBeam();
        
        /// <summary>
        /// Returns the blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetBeamBlanked();
        
        /// <summary>
        /// Returns the forced blank state under the enum alias.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        public virtual extern enForcedBlankState GetForcedBlankState();
        
        /// <summary>
        /// Start of the IColumn2_2 explicit set. A call made through an IColumn2_2 reference
        /// dispatches through that interface's method table. The return is marshaled as an
        /// interface pointer, just like the public GetMode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IColumnMode2 IColumn2_2.GetMode();
        
        /// <summary>
        /// IColumn2_2 route for setting the mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// IColumn2_2 route for reading scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double IColumn2_2.GetScanRotation();
        
        /// <summary>
        /// IColumn2_2 route for writing scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// IColumn2_2 route for blanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.BlankBeam();
        
        /// <summary>
        /// IColumn2_2 route for unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.UnblankBeam();
        
        /// <summary>
        /// IColumn2_2 route for the blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IColumn2_2.GetBeamBlanked();
        
        /// <summary>
        /// Last member of the IColumn2_2 set. The set holds eight members, mirroring the eight
        /// public ones.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        extern enForcedBlankState IColumn2_2.GetForcedBlankState();
    }
    
    /// <summary>
    /// Implements IColumn2_4 and also lists IColumn2_2 and IColumn2_3. That makes three routes into
    /// the same eight operations: the public members for IColumn2_4, plus one explicit set of eight
    /// for each older interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("IomOpticsRCW.IColumn2Events\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("EEE23310-ECCB-4875-98C1-6C131A6F7AF1")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Column2_4Class : IColumn2_4, Column2_4, IColumn2Events_Event, IColumn2_2, IColumn2_3 {
        
        /// <summary>
        /// Public members serve IColumn2_4 and direct calls on the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IColumnMode2 GetMode();
        
        /// <summary>
        /// Mode is passed in as an interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// Reads scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetScanRotation();
        
        /// <summary>
        /// Writes scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// Requests blanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BlankBeam();
        
        /// <summary>
        /// Requests unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnblankBeam();
        
        /// <summary>
        /// Returns the blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetBeamBlanked();
        
        /// <summary>
        /// Returns the forced blank state under the enum alias.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        public virtual extern enForcedBlankState GetForcedBlankState();
        
        /// <summary>
        /// Start of the IColumn2_2 explicit set for this class, used when callers cast the object
        /// to IColumn2_2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IColumnMode2 IColumn2_2.GetMode();
        
        /// <summary>
        /// IColumn2_2 route for setting the mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// IColumn2_2 route for reading scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double IColumn2_2.GetScanRotation();
        
        /// <summary>
        /// IColumn2_2 route for writing scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// IColumn2_2 route for blanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.BlankBeam();
        
        /// <summary>
        /// IColumn2_2 route for unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_2.UnblankBeam();
        
        /// <summary>
        /// IColumn2_2 route for the blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IColumn2_2.GetBeamBlanked();
        
        /// <summary>
        /// Ends the IColumn2_2 set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        extern enForcedBlankState IColumn2_2.GetForcedBlankState();
        
        /// <summary>
        /// Start of the IColumn2_3 explicit set. Without it, casting this object to IColumn2_3
        /// would have no members bound for that interface's method table.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IColumnMode2 IColumn2_3.GetMode();
        
        /// <summary>
        /// IColumn2_3 route for setting the mode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_3.SetMode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IColumnMode2 pVal);
        
        /// <summary>
        /// IColumn2_3 route for reading scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double IColumn2_3.GetScanRotation();
        
        /// <summary>
        /// IColumn2_3 route for writing scan rotation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_3.SetScanRotation([global::System.Runtime.InteropServices.InAttribute()] double Angle);
        
        /// <summary>
        /// IColumn2_3 route for blanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_3.BlankBeam();
        
        /// <summary>
        /// IColumn2_3 route for unblanking.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IColumn2_3.UnblankBeam();
        
        /// <summary>
        /// IColumn2_3 route for the blanked flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IColumn2_3.GetBeamBlanked();
        
        /// <summary>
        /// Ends the IColumn2_3 set. A change to a column member's signature has to be made in the
        /// public member and in each explicit copy across all four column classes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("IomOpticsRCW.enForcedBlankState")]
        extern enForcedBlankState IColumn2_3.GetForcedBlankState();
    }
}
#pragma warning restore 1591
