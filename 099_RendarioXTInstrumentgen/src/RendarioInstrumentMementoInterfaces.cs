/*
 * Declares imported COM dual interfaces through which managed code reads memento sections supplied
 * by a COM server; each derives from IMementoSection and none is implemented here. Every interface
 * opens with the same three members, Items, Find and Name at DispIds 1 to 3, then adds its own
 * read-only properties with consecutive DispIds. Some sections nest others: the MGIS unit returns
 * a nozzle section and six gas sections, and the IR beam returns its resolution as an integer XY
 * section. Only getters and lookups are declared, so callers can read these sections but cannot
 * change them through these contracts.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{
    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("8A4DC468-60A0-470A-9E4D-291E58ADDEB8")]
    public interface IAlexMementoIntXY : IMementoSection
    {

        /// <summary>
        /// Items, Find and Name are declared again here because a ComImport interface's vtable is
        /// laid out only from the members written in it, in declaration order; dropping or
        /// reordering them would shift every later slot and send early-bound calls to the wrong
        /// method.
        /// </summary>
        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// The name goes to the server as a BSTR, marshaled in only, and the result comes back
        /// wrapped as a COM interface pointer.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        /// <summary>
        /// Name is a method rather than a property and runs opposite to Find: it takes an item
        /// pointer and returns a BSTR, which the marshaler turns into a string and frees.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);
        /// <summary>
        /// The section's own members start at DispId 1610809344 and count up by one; late-bound
        /// callers dispatch by these ids, so they must match the server's type library exactly.
        /// </summary>
        [DispId(1610809344)]
        int x { get; }

        /// <summary>
        /// y follows x in both vtable order and DispId.
        /// </summary>
        [DispId(1610809345)]
        int y { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("C705CEAC-A26B-46DF-99E3-8EA4121CE15B")]
    public interface IAlexMementoMGISGas : IMementoSection
    {

        /// <summary>
        /// Each interface has its own vtable, so this leading trio must repeat the same order and
        /// DispIds as in every other section.
        /// </summary>
        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// GasName comes back as a BSTR that the marshaler converts to a managed string.
        /// </summary>
        [DispId(1610809344)]
        string GasName { [return: MarshalAs(UnmanagedType.BStr)]get; }

        /// <summary>
        /// DutyCycle is passed through as a plain double; no range is checked on this side.
        /// </summary>
        [DispId(1610809345)]
        double DutyCycle { get; }

        /// <summary>
        /// State returns the MultiGisGasState enum, carried across as its underlying value.
        /// </summary>
        [DispId(1610809346)]
        MultiGisGasState State { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("17B06A31-6B59-40CD-9EAE-B4DC786AEA11")]
    public interface IAlexMementoMGISNozzle : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// The nozzle section adds only this one member after the shared trio.
        /// </summary>
        [DispId(1610809344)]
        MultiGisNozzleState State { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("66000145-D907-413A-8DB3-99DA9D3BB161")]
    public interface IAlexMementoMGISUnit : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// Port is the first unit-specific member, so it takes the first DispId after the shared
        /// trio.
        /// </summary>
        [DispId(1610809344)]
        int Port { get; }

        /// <summary>
        /// Nozzle returns a nested section interface rather than a value, so reading it yields
        /// another COM object.
        /// </summary>
        [DispId(1610809345)]
        IAlexMementoMGISNozzle Nozzle { [return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// The six gases are fixed, numbered properties at DispIds 1610809346 to 1610809351 rather
        /// than a collection; any new member must be appended after MGISGas6 to keep existing
        /// slots.
        /// </summary>
        [DispId(1610809346)]
        IAlexMementoMGISGas MGISGas1 { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809347)]
        IAlexMementoMGISGas MGISGas2 { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809348)]
        IAlexMementoMGISGas MGISGas3 { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809349)]
        IAlexMementoMGISGas MGISGas4 { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809350)]
        IAlexMementoMGISGas MGISGas5 { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809351)]
        IAlexMementoMGISGas MGISGas6 { [return: MarshalAs(UnmanagedType.Interface)]get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("970A388F-7ECD-4DFE-BCA3-64CF2B9AF834")]
    public interface IAlexMementoLVDFE : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// Boolean getters on a COM interface are marshaled by default as VARIANT_BOOL.
        /// </summary>
        [DispId(1610809344)]
        bool Available { get; }

        [DispId(1610809345)]
        bool Active { get; }

        [DispId(1610809346)]
        double Bias { get; }

        [DispId(1610809347)]
        double Brightness { get; }

        [DispId(1610809348)]
        double Contrast { get; }

        /// <summary>
        /// ContrastDB is a separate member from Contrast with its own DispId; each is read
        /// independently from the server.
        /// </summary>
        [DispId(1610809349)]
        double ContrastDB { get; }

        /// <summary>
        /// MinimumDwellTime is the last slot of this section, so any addition belongs after it.
        /// </summary>
        [DispId(1610809350)]
        double MinimumDwellTime { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("ED69B854-A2C4-4DA7-8CD6-EA93F22C7918")]
    public interface IAlexMementoLUT : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// Unlike the LVDFE section, Contrast precedes Brightness here; DispIds follow each
        /// interface's own order, so the two layouts must not be aligned.
        /// </summary>
        [DispId(1610809344)]
        double Contrast { get; }

        [DispId(1610809345)]
        double Brightness { get; }

        /// <summary>
        /// Gamma takes the third section-specific DispId.
        /// </summary>
        [DispId(1610809346)]
        double Gamma { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("9F55AEEC-74C5-418F-AD46-4CA7FC5BA2C3")]
    public interface IAlexMementoIRBeam : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// ScanField returns a nested section interface declared elsewhere.
        /// </summary>
        [DispId(1610809344)]
        IAlexMementoScanField ScanField { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809345)]
        double ScanRotation { get; }

        /// <summary>
        /// Position is likewise a nested section, placed between two plain double members.
        /// </summary>
        [DispId(1610809346)]
        IAlexMementoBeamPosition Position { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(1610809347)]
        double WorkingDistance { get; }

        [DispId(1610809348)]
        double Depth { get; }

        /// <summary>
        /// RefractiveIndex is a plain double passed through unchanged.
        /// </summary>
        [DispId(1610809349)]
        double RefractiveIndex { get; }

        /// <summary>
        /// Resolution reuses the XY section, so its width and height are read through that
        /// interface's x and y getters.
        /// </summary>
        [DispId(1610809350)]
        IAlexMementoIntXY Resolution { [return: MarshalAs(UnmanagedType.Interface)]get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("47C5BD81-40EC-474A-8551-7B9F1DC0405A")]
    public interface IAlexMementoIlluminationBright : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// The value and the on flag are separate members, so callers read both to know the
        /// bright-field setting.
        /// </summary>
        [DispId(1610809344)]
        double BrightFieldValue { get; }

        [DispId(1610809345)]
        bool BrightFieldIsOn { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("5DC92A4A-3DB1-41AB-BC53-475964DE2603")]
    public interface IAlexMementoIlluminationDark : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// The dark-field section mirrors the bright-field one, with its own GUID and the same
        /// DispId layout.
        /// </summary>
        [DispId(1610809344)]
        double DarkFieldValue { get; }

        [DispId(1610809345)]
        bool DarkFieldIsOn { get; }
    }

    /////////////////////////////////////
    // Interfaces
    /////////////////////////////////////
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    GuidAttribute("5F7E82B8-F9D3-4D4F-81B7-F774BDAF13DC")]
    public interface IAlexMementoIR : IMementoSection
    {

        [DispId(1)]
        IMementoItems Items { [return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMementoItem Find([In, MarshalAs(UnmanagedType.BStr)]string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name([In,MarshalAs(UnmanagedType.Interface)]IMementoItem pIItem);

        /// <summary>
        /// Available, Active and Illumination are three independent VARIANT_BOOL getters; the
        /// interface sets no rule that ties one to another.
        /// </summary>
        [DispId(1610809344)]
        bool Available { get; }

        [DispId(1610809345)]
        bool Active { get; }

        [DispId(1610809346)]
        bool Illumination { get; }
    }
}
