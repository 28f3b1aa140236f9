/*
 * Declares the managed views of a set of COM interfaces for an energy filter, so that .NET code
 * can receive its change notifications and read its grid-mask aperture and magnification objects.
 * Two callback interfaces, IEnergyFilterEvents3 and IEnergyFilterEvents4, carry the notifications.
 * Each is paired with one delegate per callback that has the same parameters and marshalling. The
 * grid-mask aperture and the magnification each come as a dual variant, reachable through
 * IDispatch, and as an IUnknown-only variant with its own GUID and DispIds; the magnification
 * collection is shown in its dual form. No interface member has a managed body: the runtime routes
 * each call through COM interop, so declaration order, GUIDs, DispIds and marshalling attributes
 * form a binary contract with the type library and must match it exactly.
 */
namespace IOM
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport with this GUID tells the runtime that the interface is defined by COM. The runtime
    /// builds the vtable from the declared members in order, after the three IUnknown slots, so
    /// inserting, removing or reordering a method shifts each later slot and makes native callers
    /// invoke the wrong method. FOleAutomation limits the signatures to automation types, which
    /// lets the standard type library marshaller proxy these calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8916B8EA-30A1-436A-ADA0-D4655D5AA550")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IEnergyFilterEvents3
    {
        
        /// <summary>
        /// InternalCall marks the body as supplied by the interop layer rather than by IL.
        /// PreserveSig keeps the signature exactly as declared instead of letting the runtime
        /// rewrite it to an HRESULT return with exceptions mapped to failure codes, so removing it
        /// changes what the native side sees. The bool is marshalled by default as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void IsAvailableChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IsAvailable);
        
        /// <summary>
        /// ComAliasName only records that the type library types this parameter as
        /// IOM.EnergyFilterMode. Marshalling passes the enum's underlying integer, so the managed
        /// EnergyFilterMode values must stay in step with the native ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ModeChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);
        
        /// <summary>
        /// MarshalAs Interface passes the aperture as a COM interface pointer, which arrives as a
        /// runtime-callable wrapper typed IEnergyFilterAperture2. A handler that needs
        /// GridDiameter, Pitch or Size must cast it to IEnergyFilterGridMaskAperture2; the cast
        /// queries the object and throws InvalidCastException if the object does not implement that
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ApertureChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void DispersionChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);
        
        /// <summary>
        /// The parameter type is used here exactly as named, and like the other object arguments it
        /// is marshalled as an interface pointer rather than by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ActiveDriftTubeSettingChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);
        
        /// <summary>
        /// The whole collection object is handed over in one call. A handler that stores it keeps
        /// the underlying COM object alive until its wrapper is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedDispersionsChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void IlluminateDetectorUniformlyChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IlluminateDetectorUniformlyChanged);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportsIlluminateDetectorUniformlyChanged(
                [System.Runtime.InteropServices.InAttribute()] bool SupportsIlluminateDetectorUniformly);
        
        /// <summary>
        /// Both energy-shift callbacks pass a plain double by value, and each is a separate vtable
        /// slot. A managed sink must implement every method of the interface, including ones it
        /// ignores.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void PrismEnergyShiftChanged(
                        [System.Runtime.InteropServices.InAttribute()] double Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftChanged(
                        [System.Runtime.InteropServices.InAttribute()] double Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedMagnificationsChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void MagnificationChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);
        
        /// <summary>
        /// This availability flag is distinct from the one passed to IsAvailableChanged; the two
        /// occupy separate slots and must not be merged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftIsAvailableChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IsAvailable);
        
        /// <summary>
        /// HighTensionEnergyShiftSettled has the same parameter type as
        /// HighTensionEnergyShiftChanged. Only the slot position tells the two apart, which is one
        /// more reason the declaration order is fixed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftSettled(
                        [System.Runtime.InteropServices.InAttribute()] double energyShift);
        
        /// <summary>
        /// The modes arrive as a one-dimensional SAFEARRAY whose elements are four-byte integers
        /// (VT_I4), and the marshaller converts it to an EnergyFilterMode array. Each element is
        /// read as a 32-bit integer and cast to the enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedModesChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] EnergyFilterMode[] energyFilterModeCollection);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of any type library exported from this assembly.
    /// Each delegate repeats the parameter list and marshalling attributes of the
    /// IEnergyFilterEvents3 callback with the same suffix, so a handler of that type can receive
    /// exactly the arguments the callback received. There is one delegate for each of the fifteen
    /// callbacks, listed alphabetically rather than in slot order, because delegate order carries
    /// no meaning.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_ActiveDriftTubeSettingChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_ApertureChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_DispersionChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_HighTensionEnergyShiftChangedEventHandler(
        [System.Runtime.InteropServices.In()] double Value);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_HighTensionEnergyShiftIsAvailableChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IsAvailable);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_HighTensionEnergyShiftSettledEventHandler(
        [System.Runtime.InteropServices.In()] double energyShift);
    
    /// <summary>
    /// The parameter keeps the same name as in the interface method, so the two signatures line up
    /// member for member.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_IlluminateDetectorUniformlyChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IlluminateDetectorUniformlyChanged);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_IsAvailableChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IsAvailable);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_MagnificationChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);
    
    /// <summary>
    /// The ComAliasName is copied from ModeChanged so the delegate's parameter metadata matches the
    /// interface method exactly; it does not affect how the value is passed.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_ModeChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_PrismEnergyShiftChangedEventHandler(
        [System.Runtime.InteropServices.In()] double Value);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_SupportedDispersionsChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_SupportedMagnificationsChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);
    
    /// <summary>
    /// This delegate repeats the SafeArray VT_I4 marshalling of SupportedModesChanged. Change the
    /// two together, or the delegate and the callback will describe different array shapes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_SupportedModesChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] EnergyFilterMode[] energyFilterModeCollection);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents3_SupportsIlluminateDetectorUniformlyChangedEventHandler(
                        [System.Runtime.InteropServices.In()] bool SupportsIlluminateDetectorUniformly);

    /// <summary>
    /// IEnergyFilterEvents4 has its own GUID. It contains all fifteen callbacks of
    /// IEnergyFilterEvents3 plus OpticsStateChanged, which sits in the second slot. Because slots
    /// follow declaration order, every callback after IsAvailableChanged is one slot later than in
    /// IEnergyFilterEvents3. The two interfaces are therefore not binary compatible, and an object
    /// built as a sink for one cannot be called through the other's vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5D52CEFC-083F-488C-BFD4-CCB8045BDE99")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IEnergyFilterEvents4
    {

        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void IsAvailableChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IsAvailable);

        /// <summary>
        /// OpticsStateChanged is the only callback with no counterpart in IEnergyFilterEvents3. Its
        /// position right after IsAvailableChanged is what moves the later slots. FilterOpticsState
        /// is passed as its underlying integer, and the alias only names the type library type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void OpticsStateChanged(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.FilterOpticsState")] FilterOpticsState newState);

        /// <summary>
        /// From here on the members repeat IEnergyFilterEvents3 in the same order and with the same
        /// marshalling. A change to one of these declarations should be checked against its twin in
        /// that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ModeChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ApertureChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void DispersionChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void ActiveDriftTubeSettingChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedDispersionsChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void IlluminateDetectorUniformlyChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IlluminateDetectorUniformlyChanged);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportsIlluminateDetectorUniformlyChanged(
                [System.Runtime.InteropServices.InAttribute()] bool SupportsIlluminateDetectorUniformly);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void PrismEnergyShiftChanged(
                        [System.Runtime.InteropServices.InAttribute()] double Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftChanged(
                        [System.Runtime.InteropServices.InAttribute()] double Value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedMagnificationsChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void MagnificationChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftIsAvailableChanged(
                [System.Runtime.InteropServices.InAttribute()] bool IsAvailable);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void HighTensionEnergyShiftSettled(
                        [System.Runtime.InteropServices.InAttribute()] double energyShift);
        
        /// <summary>
        /// As in IEnergyFilterEvents3, this is the last slot. A new callback added after it leaves
        /// the existing slots in place, while one inserted earlier shifts them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        void SupportedModesChanged(
                [System.Runtime.InteropServices.InAttribute()] 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] EnergyFilterMode[] energyFilterModeCollection);
    }

    /// <summary>
    /// These delegates mirror the sixteen IEnergyFilterEvents4 callbacks one for one, including
    /// OpticsStateChanged. Their signatures equal those of the matching IEnergyFilterEvents3
    /// delegates, but they are distinct types, so a delegate of one type cannot be assigned to the
    /// other without wrapping it in a new delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_ActiveDriftTubeSettingChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] EnergyFilterDriftTubeSetting2 pIEnergyFilterDriftTubeSetting);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_ApertureChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterAperture2 pIEnergyFilterAperture);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_DispersionChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersion2 pIEnergyFilterDispersion);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_HighTensionEnergyShiftChangedEventHandler(
        [System.Runtime.InteropServices.In()] double Value);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_HighTensionEnergyShiftIsAvailableChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IsAvailable);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_HighTensionEnergyShiftSettledEventHandler(
        [System.Runtime.InteropServices.In()] double energyShift);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_IlluminateDetectorUniformlyChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IlluminateDetectorUniformlyChanged);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_IsAvailableChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool IsAvailable);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_MagnificationChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnification2 pIMagnification);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_ModeChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.EnergyFilterMode")] EnergyFilterMode EnergyFilterMode);

    /// <summary>
    /// OpticsStateChanged has a handler type only here; IEnergyFilterEvents3 has no such callback
    /// and no such delegate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_OpticsStateChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.ComAliasNameAttribute("IOM.FilterOpticsState")] FilterOpticsState newState);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_PrismEnergyShiftChangedEventHandler(
        [System.Runtime.InteropServices.In()] double Value);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_SupportedDispersionsChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterDispersionCollection2 pIEnergyFilterDispersionCollection);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_SupportedMagnificationsChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEnergyFilterMagnificationCollection2 pICollection);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_SupportedModesChangedEventHandler(
        [System.Runtime.InteropServices.In()]
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] EnergyFilterMode[] energyFilterModeCollection);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IEnergyFilterEvents4_SupportsIlluminateDetectorUniformlyChangedEventHandler(
        [System.Runtime.InteropServices.In()] bool SupportsIlluminateDetectorUniformly);

    /// <summary>
    /// This interface has no InterfaceType attribute, so the runtime treats it as dual. Callers can
    /// bind early through the vtable or late through IDispatch by DispId, and the FDual and
    /// FDispatchable flags record the same in the type library. A ComImport interface's vtable is
    /// laid out only from the members declared in it, not from those it inherits, so its getters
    /// occupy the slots after IDispatch in the order written here. C# hides, rather than overrides,
    /// any base member with the same name.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1AC324A0-2AAE-45B9-B783-4753AB99E6FE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnergyFilterGridMaskAperture : IEnergyFilterAperture
    {
        
        /// <summary>
        /// Late-bound calls are dispatched by these numbers, so each one must equal the id in the
        /// type library. Type, Name and Diameter use ids from a different range than GridDiameter,
        /// Pitch and Size. In this dual interface the id appears on the getter as well as on the
        /// property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        System.Guid Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            get;
        }
        
        /// <summary>
        /// The marshaller turns the returned BSTR into a managed string and frees the native copy,
        /// so callers get an ordinary string and have nothing to release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        double Diameter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
        }
        
        /// <summary>
        /// GridDiameter is a separate double from Diameter. Every member of this interface is a
        /// getter with no setter, so nothing declared here changes the aperture.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        double GridDiameter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            get;
        }
        
        /// <summary>
        /// Pitch and Size are returned as interface pointers of the Rendario.Common.gen types
        /// Size2DFloat and Size2DInt. Each property read is its own call across interop, so read
        /// the property once and keep the result when several of its members are needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        Rendario.Common.gen.Size2DFloat Pitch
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        Rendario.Common.gen.Size2DInt Size
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// IEnergyFilterGridMaskAperture2 exposes the same six read-only members but derives only from
    /// IUnknown, so its vtable starts right after the three IUnknown methods. This interface itself
    /// has no IDispatch slots, and binding goes through the vtable. It extends
    /// IEnergyFilterAperture2, which is why the aperture passed to ApertureChanged can be cast to
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("35BC93C3-CE93-419C-8488-E813BFC837D8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IEnergyFilterGridMaskAperture2 : IEnergyFilterAperture2
    {
        
        /// <summary>
        /// These DispIds appear only on the properties, and they do not line up with the other
        /// variant. For example, 1610743808 names Type in IEnergyFilterGridMaskAperture but
        /// GridDiameter here, so ids must never be copied between the two interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        System.Guid Type
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678274)]
        double Diameter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        double GridDiameter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Pitch has the same return marshalling as in the dual variant, without the repeated
        /// DispId on the getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        Rendario.Common.gen.Size2DFloat Pitch
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        Rendario.Common.gen.Size2DInt Size
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// IEnergyFilterMagnification is a dual, read-only pair of a BSTR name and a double value. It
    /// is the item type returned by the indexer of IEnergyFilterMagnificationCollection.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5F428A20-E313-4307-931F-68BE422CFFD9")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnergyFilterMagnification
    {
        
        /// <summary>
        /// Name is converted from a BSTR to a managed string, and the native copy is freed by the
        /// marshaller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Value can be read either through the vtable or by DispId. No setter is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        double Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }
    }
    
    /// <summary>
    /// IEnergyFilterMagnification2 has the same two getters on an IUnknown-only vtable and is the
    /// type passed to MagnificationChanged. Its GUID differs from the dual variant's, so a wrapper
    /// of one reaches the other only through a cast that queries the object, and that cast can
    /// fail.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E3AA72EB-0006-4392-B0F0-BD9F8ACF6A61")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IEnergyFilterMagnification2
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The DispIds here start from a different number than in IEnergyFilterMagnification, so
        /// the two variants' ids are not interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610678273)]
        double Value
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// This dual collection extends IEnumerable, so foreach works on it through GetEnumerator
    /// below, while Count and the indexer give direct access to the items.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D0AB4274-BA83-4FE7-A013-9F1F81723274")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IEnergyFilterMagnificationCollection : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the automation id reserved for an object's enumerator member. The custom
        /// marshaler EnumeratorToEnumVariantMarshaler wraps the native enumerator as an IEnumerator
        /// whose Current yields each item as object, so foreach code casts each item to
        /// IEnergyFilterMagnification. The new modifier hides IEnumerable.GetEnumerator, so member
        /// lookup picks this marshalled version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 marks the indexer as the default member, so late-bound callers can index the
        /// collection directly. The signature fixes only an int index; the index base and the
        /// behaviour for an out-of-range index come from the native object. Without PreserveSig, a
        /// failing HRESULT from the native object surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IEnergyFilterMagnification this[int index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Count is read through DispId 1 or its vtable slot, and each read crosses interop, so a
        /// loop should read it once before iterating.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
    }
}
