/*
 * Declares the managed side of a COM type library for running acquisitions. It holds imported
 * interfaces and classes whose methods run in the COM component, enums for the values passed
 * across, and a sink that turns incoming event calls into delegate calls. Callers create
 * collection and custom-field objects and fill them through Add, Set and related methods. They get
 * progress, stop and error notices through the sink's delegate fields. The Guid and DispId
 * attributes bind each managed member to its COM identity, so the only managed logic is the sink's
 * null-checked forwarding.
 */
namespace ExternalControlLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden from the type library and has no class interface, so COM clients reach it only
    /// through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IExternalControlEvents_SinkHelper : _IExternalControlEvents
    {
        /// <summary>
        /// Each delegate field starts null and is called only once set; while a field is null, the
        /// matching event method does nothing instead of throwing.
        /// </summary>
        public _IExternalControlEvents_UpdateProgressEventHandler m_UpdateProgressDelegate;
        public _IExternalControlEvents_AcquisitionStoppedEventHandler m_AcquisitionStoppedDelegate;
        public _IExternalControlEvents_AcquisitionErrorEventHandler m_AcquisitionErrorDelegate;
        /// <summary>
        /// Holds the connection-point cookie; it starts at zero and nothing in this class changes
        /// it afterwards.
        /// </summary>
        public int m_dwCookie;

        internal _IExternalControlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_UpdateProgressDelegate = null;
            this.m_AcquisitionStoppedDelegate = null;
            this.m_AcquisitionErrorDelegate = null;
        }

        /// <summary>
        /// Passes the acquisition type and message string to the handler unchanged.
        /// </summary>
        public void AcquisitionError(ExternalControlLib.AcquisitionType a, string b)
        {
            if (this.m_AcquisitionErrorDelegate != null)
            {
                this.m_AcquisitionErrorDelegate(a, b);
            }
        }

        /// <summary>
        /// Reports which acquisition type stopped, with no other data.
        /// </summary>
        public void AcquisitionStopped(ExternalControlLib.AcquisitionType a)
        {
            if (this.m_AcquisitionStoppedDelegate != null)
            {
                this.m_AcquisitionStoppedDelegate(a);
            }
        }

        /// <summary>
        /// Progress arrives as a double with its acquisition type; no range is checked here before
        /// forwarding.
        /// </summary>
        public void UpdateProgress(ExternalControlLib.AcquisitionType a, double b)
        {
            if (this.m_UpdateProgressDelegate != null)
            {
                this.m_UpdateProgressDelegate(a, b);
            }
        }
    }

    /// <summary>
    /// Creatable coclass whose members are all extern InternalCall, so the runtime routes each call
    /// to the COM object instead of a managed body.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("1EC08CA9-E971-47E9-9203-B0C29EDC528C"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class AcquisitionSettingsCollectionClass : IAcquisitionSettingsCollection, AcquisitionSettingsCollection, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, and the custom marshaler wraps the COM
        /// IEnumVARIANT as an IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Clear();
        /// <summary>
        /// The settings object crosses as a COM interface pointer, for both Add and Remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionSettings pIAcquisitionSettings);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionSettings pIAcquisitionSettings);
    }

    /// <summary>
    /// The integer values are shared with the COM side, so renumbering any member of these enums
    /// breaks the mapping.
    /// </summary>
    public enum AcquisitionState
    {
        AcquisitionState_Idle = 0,
        AcquisitionState_Busy = 1
    }

    /// <summary>
    /// Combines STEM raster or line scans with EDS, plus a plain EDS point mode; the sink's events
    /// report these values.
    /// </summary>
    public enum AcquisitionType
    {
        AcquisitionType_Stem_Raster = 0,
        AcquisitionType_Stem_Line = 1,
        AcquisitionType_Eds_Point = 2,
        AcquisitionType_Stem_Eds_Raster = 3,
        AcquisitionType_Stem_Eds_Line = 4
    }

    public enum ControlState
    {
        ControlState_Unavailable = 0,
        ControlState_Available = 1
    }

    /// <summary>
    /// Stores name-value pairs. Object values marshal as VARIANTs and names as BSTRs, and
    /// GetByIndex returns both the name and the value for a position.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("546A6554-5E4D-4D20-9AB0-9698CDB5E5EC"), ComImport]
    public class CustomFieldsClass : ICustomFields, CustomFields
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Set([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void GetByName([In, MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.Struct)] out object pValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void GetByIndex([In] int index, [MarshalAs(UnmanagedType.BStr)] out string pName, [MarshalAs(UnmanagedType.Struct)] out object pValue);
    }

    /// <summary>
    /// UpdateProgress 0, AcquisitionStopped 1 and AcquisitionError 2 match the sink's three
    /// methods; End is 3, one past the last event id.
    /// </summary>
    public enum ExternalControlEventIds
    {
        dispid_IExternalControlEvents_End = 3,
        dispid_IExternalControlEvents_UpdateProgress = 0,
        dispid_IExternalControlEvents_AcquisitionStopped = 1,
        dispid_IExternalControlEvents_AcquisitionError = 2
    }

    /// <summary>
    /// The new GetEnumerator hides the one from IEnumerable so that DispId -4 and the enumerator
    /// marshaler apply to it.
    /// </summary>
    [Guid("5AE15EC8-FC93-45B4-AD01-F372A1A5B0B6"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAcquisitionSettingsCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionSettings pIAcquisitionSettings);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionSettings pIAcquisitionSettings);
    }

    /// <summary>
    /// Camera, EELS and STEM settings interfaces each add only a read-only Guid Type at DispId 1 on
    /// top of IAcquisitionSettings.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("2E30DD2C-B312-478A-A83C-C4CA9C0C14DF"), ComImport]
    public interface ICameraAcquisitionSettings : IAcquisitionSettings
    {
        [DispId(1)]
        Guid Type { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("DB162177-D916-449E-AF67-B193CF3C5FF9"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICustomFields
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Set([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Struct)] object value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void GetByName([In, MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.Struct)] out object pValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void GetByIndex([In] int index, [MarshalAs(UnmanagedType.BStr)] out string pName, [MarshalAs(UnmanagedType.Struct)] out object pValue);
    }

    [Guid("AEFF1E07-8D68-4BFA-9C32-FB5D8EC14711"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IEelsAcquisitionSettings : IAcquisitionSettings
    {
        [DispId(1)]
        Guid Type { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("6AAAD7BE-0B13-4C87-8FDE-FBAAC5BED50C"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IStemAcquisitionSettings : IAcquisitionSettings
    {
        [DispId(1)]
        Guid Type { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Values are distinct bits (1, 2, 4, 8) rather than a sequence; a bitwise OR such as
    /// Integrated with AtomicPercent gives 9, which no single member equals.
    /// </summary>
    public enum QuantificationMode
    {
        QuantificationMode_Integrated = 1,
        QuantificationMode_Deconvoluted = 2,
        QuantificationMode_WeigthPercent = 4,
        QuantificationMode_AtomicPercent = 8
    }
}
