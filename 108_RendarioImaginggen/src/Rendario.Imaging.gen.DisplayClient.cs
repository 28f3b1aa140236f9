/*
 * Declares the managed bindings through which .NET code drives a native imaging component over
 * COM: creatable coclasses for writing AVI files, copying to the clipboard and drawing, plus
 * interfaces for layers, lookup tables and mouse bindings. Every member is an extern InternalCall,
 * so the runtime forwards each call to the COM object rather than running managed code. For
 * early-bound calls the order of members inside each interface fixes its vtable layout, so that
 * order must not change. A LayerMgr is the input taken by AVICreator.Create, Clipboard.Copy and
 * ILayerBinding.BindMouseActions.
 */
namespace Rendario.Imaging.gen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The class <c>AVICreatorClass</c> implements the COM coclass <c>AVICreator</c>
    /// which is identified by the following GUIDs:
    /// <list type="bullet">
    /// <item>CLSID: 235593A1-F3AB-4280-B348-37C8B5B3343E</item>
    /// </list>
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("235593A1-F3AB-4280-B348-37C8B5B3343E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AVICreatorClass : IAVICreator, AVICreator
    {
        /// <summary>
        /// Constructing this class with new makes the runtime create the COM object from the CLSID
        /// in the Guid attribute. The DISPIDs here must equal those on IAVICreator so that both
        /// views name the same members.
        /// </summary>
        [DispId(0x60030002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectCompressor();

        /// <summary>
        /// Returns an IAVIWriter for the given file and frame rate. The defaults bits = 24, width =
        /// 0 and height = 0 are filled in by the C# compiler at each call site, so a call that
        /// passes only three arguments sends exactly those values to the component.
        /// </summary>
        [DispId(0x60030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAVIWriter Create([In, MarshalAs(UnmanagedType.Interface)] LayerMgr pIMgr, [In, MarshalAs(UnmanagedType.BStr)] string file, [In] int fps, [In] int bits = 24, [In] int width = 0, [In] int height = 0);
    }

    /// <summary>
    /// Pack = 4 with three uint fields gives a 12-byte layout with no padding, placing the fields
    /// at offsets 0, 4 and 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct Binding
    {
        /// <summary>
        /// The three fields mirror the index, mouse_mask and modifier_mask arguments that Bind
        /// takes on both input layer interfaces.
        /// </summary>
        public uint uiIndex;
        public uint ulMouseMask;
        public uint ulModifierMask;
    }

    /// <summary>
    /// The class <c>ClipboardClass</c> implements the COM coclass <c>Clipboard</c>
    /// which is identified by the following GUIDs:
    /// <list type="bullet">
    /// <item>CLSID: 1BF09586-D7D8-47F3-AAB2-9E82A4A11C36</item>
    /// </list>
    /// </summary>
    [ComImport]
    [Guid("1BF09586-D7D8-47F3-AAB2-9E82A4A11C36")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ClipboardClass : IClipboard, Clipboard
    {
        /// <summary>
        /// Follows the same optional-argument rule as AVICreatorClass.Create: omitted bits, width
        /// and height reach the component as 24, 0 and 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030000)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] LayerMgr pIManager, [In] int bits = 24, [In] int width = 0, [In] int height = 0);
    }

    /// <summary>
    /// The class <c>DrawerClass</c> implements the COM coclass <c>Drawer</c>
    /// which is identified by the following GUIDs:
    /// <list type="bullet">
    /// <item>CLSID: 12134FE3-B456-4740-8AD5-EB51BDB63342</item>
    /// </list>
    /// </summary>
    [ComImport]
    [ComConversionLoss]
    [Guid("12134FE3-B456-4740-8AD5-EB51BDB63342")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DrawerClass : IDrawer, Drawer
    {
        /// <summary>
        /// GetDC returns the handle as a plain nint, while ReleaseDC takes it as a _RemotableHandle
        /// by reference, so the two ends of the handle use different managed types.
        /// </summary>
        [return: ComAliasName("Rendario.Imaging.gen.wireHDC")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern nint GetDC();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseDC([ComAliasName("Rendario.Imaging.gen.wireHDC")] ref _RemotableHandle hdc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeginDraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EndDraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTransform([In] ref Transform pTransform);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetClipRect([In] ref tagRECT pClip);
        /// <summary>
        /// The colour travels as a uint holding an OLE_COLOR value. The rectangles here and in
        /// SetClipRect are passed by reference and marked In, which makes them input-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FillRect([In] ref tagRECT pRect, [ComAliasName("stdole.OLE_COLOR")] uint c);
    }

    /// <summary>
    /// Dual interface matching AVICreatorClass. Late-bound IDispatch callers reach its members
    /// through these DISPIDs, while early-bound calls follow declaration order, SelectCompressor
    /// then Create.
    /// </summary>
    [ComImport]
    [Guid("C12A5D0F-BF38-4A0A-980C-614B54876455")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAVICreator
    {
        [DispId(0x60030002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SelectCompressor();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAVIWriter Create([In, MarshalAs(UnmanagedType.Interface)] LayerMgr pIMgr, [In, MarshalAs(UnmanagedType.BStr)] string file, [In] int fps, [In] int bits = 24, [In] int width = 0, [In] int height = 0);
    }

    [ComImport]
    [Guid("0552CDD0-2B93-486B-AED0-7939A49C2EDF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAVIWriter
    {
        /// <summary>
        /// WriteFrame takes no arguments, so whatever it writes must come from state the writer
        /// already holds. It and Close are the only operations this writer exposes.
        /// </summary>
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteFrame();
        [DispId(0x60030001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }

    [ComImport]
    [Guid("6C7FFB7B-80FF-48F6-A760-7F0D31074A9C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IClipboard
    {
        /// <param name="bits">InOpt parameter, defaults to <c>0x00000018</c></param>
        /// <param name="width">InOpt parameter, defaults to <c>0x00000000</c></param>
        /// <param name="height">InOpt parameter, defaults to <c>0x00000000</c></param>
        [DispId(0x60030000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] LayerMgr pIManager, [In] int bits = 24, [In] int width = 0, [In] int height = 0);
    }

    /// <summary>
    /// Because this interface derives only from IUnknown, it is reachable solely through its
    /// vtable. Its seven methods must therefore keep this order.
    /// </summary>
    [ComImport]
    [Guid("3EDBDA83-CA59-4C76-BCBC-57E67F224B51")]
    [ComConversionLoss]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("Rendario.Imaging.gen.wireHDC")]
        nint GetDC();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseDC([ComAliasName("Rendario.Imaging.gen.wireHDC")] ref _RemotableHandle hdc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeginDraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndDraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTransform([In] ref Transform pTransform);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetClipRect([In] ref tagRECT pClip);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillRect([In] ref tagRECT pRect, [ComAliasName("stdole.OLE_COLOR")] uint c);
    }

    [ComImport]
    [Guid("7B197B8A-C504-4F20-919B-FEDAA34C07D7")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IInputLayer : ILayer
    {
        /// <summary>
        /// Name and Hidden use DISPIDs 0x2711 and 0x2712, and Bind and Unbind use 0x4E21 and
        /// 0x4E22. IInputOutputLayer declares the same IDs, so a late-bound caller gets identical
        /// IDs on either interface.
        /// </summary>
        [DispId(0x2711)]
        string Name
        {
            [DispId(0x2711)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x2711)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }
        [DispId(0x2712)]
        bool Hidden
        {
            [DispId(0x2712)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(0x2712)]
            set;
        }
        /// <summary>
        /// Bind takes the same three values that the Binding struct stores, while Unbind takes only
        /// the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4E21)]
        void Bind([In] uint index, [In] uint mouse_mask, [In] uint modifier_mask);
        [DispId(0x4E22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unbind([In] uint index);
    }

    [ComImport]
    [Guid("C65F013F-04BD-49CE-AE68-3F956C7A255C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IInputOutputLayer : ILayer
    {
        [DispId(0x2711)]
        string Name
        {
            [DispId(0x2711)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x2711)]
            set;
        }
        [DispId(0x2712)]
        bool Hidden
        {
            [DispId(0x2712)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x2712)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4E21)]
        void Bind([In] uint index, [In] uint mouse_mask, [In] uint modifier_mask);
        [DispId(0x4E22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unbind([In] uint index);
    }

    [ComImport]
    [Guid("091E2BC8-1EAC-4548-9BDB-276E580AA83D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILUTable
    {
        /// <summary>
        /// Calls through this IUnknown interface ignore the DispId on the indexer and follow vtable
        /// order: ExtractLUT, then the indexer's getter and setter, then ResetLUT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        LUT ExtractLUT([In] int Count);
        /// <summary>
        /// IndexerName makes this indexer appear to other languages and to reflection as the
        /// property LUTEntry. It maps a double key to a uint holding an OLE_COLOR.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(0x00002AFA)]
        [IndexerName("LUTEntry")]
        uint this[[In] double x]
        {
            [return: ComAliasName("stdole.OLE_COLOR")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: ComAliasName("stdole.OLE_COLOR")]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetLUT();
    }

    [ComImport]
    [Guid("DE7C9FB6-0035-4A31-B2A5-F7C2AE841EC6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILUTable2
    {
        /// <summary>
        /// This property exchanges the lookup table as a whole interface pointer, unlike ILUTable,
        /// which reads and writes single entries by a double key.
        /// </summary>
        [DispId(12001)]
        ILUT2 LUT
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [Guid("8402962B-9F85-4262-84D5-F1D6D3BD26AD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerBinding
    {
        /// <summary>
        /// FOleAutomation on the interface limits its signature to Automation-compatible types, and
        /// the single LayerMgr interface argument meets that limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BindMouseActions([In, MarshalAs(UnmanagedType.Interface)] LayerMgr pILayerMgr);
    }
}
