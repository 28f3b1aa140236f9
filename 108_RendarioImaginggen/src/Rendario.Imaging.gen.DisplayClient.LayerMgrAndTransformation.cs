/*
 * Declares the .NET side of a COM layer manager, a COM transformation object and the plain types
 * they exchange, so managed code can create the native objects and call them. Creating
 * LayerMgrClass or TransformationClass with new activates the COM class named by its Guid
 * attribute. Every extern member then forwards to that object, using the marshalling its
 * attributes give. Layers go in through Add or AddAt, and mouse bindings take masks built from the
 * MouseButtons and MouseModifiers bit values. The structs and enums fix the exact memory layouts
 * and numeric values that cross the COM boundary.
 */
namespace Rendario.Imaging.gen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    
    
    /// <summary>
    /// ClassInterfaceType.None exposes no class interface of its own, so callers reach the object
    /// only through the interfaces listed on the class.
    /// </summary>
    [Guid("E94BFB98-7581-4358-9856-5AD346C217DD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Rendario.Imaging.gen.ILayerMgrEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LayerMgrClass : ILayerMgr, LayerMgr, ILayerMgrEvents_Event, IInputOutputLayer
    {
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILayer SetFocus([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer);
        
        /// <summary>
        /// This public Bind takes unsigned masks and no layer, and has its own dispatch id; the
        /// explicit IInputOutputLayer.Bind further down has the same signature but is reached only
        /// through an IInputOutputLayer reference.
        /// </summary>
        [DispId(20001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Bind([In()] uint index, [In()] uint mouse_mask, [In()] uint modifier_mask);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer);
        
        /// <summary>
        /// bHide is a 32-bit integer rather than a bool, so callers pass the flag value themselves,
        /// while GetHidden for the same layer returns a bool.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hide([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [In()] int bHide);
        
        /// <summary>
        /// The target is a dispatch object plus a method name string, the same key and object pair
        /// UnsetHotKey takes; p1 to p4 are optional VARIANT arguments that C# callers may leave
        /// out.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetHotKey([MarshalAs(UnmanagedType.BStr)] [In()] string key, [MarshalAs(UnmanagedType.IDispatch)] [In()] object pILayer, [MarshalAs(UnmanagedType.BStr)] [In()] string method, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p1, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p2, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p3, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p4);
        
        /// <summary>
        /// Unlike Bind, this names a layer and takes signed ints; for example, mouse_mask 9 is
        /// FEIMOUSE_PRIMARY | FEIMOUSE_DOUBLE and modifier_mask 3 is FEIKEY_SHIFT. UnbindMouse
        /// takes only the layer and index, not the masks.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BindMouse([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [In()] int index, [In()] int mouse_mask, [In()] int modifier_mask);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnbindMouse([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [In()] int index);
        
        [DispId(20002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Unbind([In()] uint index);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer);
        
        /// <summary>
        /// put_Frame takes the rectangle as an input interface, while get_Frame hands one back
        /// through an out parameter and adds an AsOffsetRect integer flag.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void put_Frame([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [MarshalAs(UnmanagedType.Interface)] [In()] IRectangle pIFrame);
        
        /// <summary>
        /// interval is a signed 32-bit value. The dispatch object and method name given here are
        /// the pair UnsetTimer takes, so a caller must keep both to call it later.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetTimer([In()] int interval, [MarshalAs(UnmanagedType.IDispatch)] [In()] object pILayer, [MarshalAs(UnmanagedType.BStr)] [In()] string method, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p1, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p2, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p3, [Optional()] [MarshalAs(UnmanagedType.Struct)] [In()] object p4);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnsetTimer([MarshalAs(UnmanagedType.IDispatch)] [In()] object pILayer, [MarshalAs(UnmanagedType.BStr)] [In()] string method);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnsetHotKey([MarshalAs(UnmanagedType.BStr)] [In()] string key, [MarshalAs(UnmanagedType.IDispatch)] [In()] object pILayer);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetHidden([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void get_Frame([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [MarshalAs(UnmanagedType.Interface)] out IRectangle pIFrame, [In()] int AsOffsetRect);

        /// <summary>
        /// Name and Hidden exist only as explicit IInputOutputLayer members, so they can be used
        /// only through a reference of that interface type; Name crosses as a BSTR in both
        /// directions.
        /// </summary>
        extern string IInputOutputLayer.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Flush();
        
        extern bool IInputOutputLayer.Hidden
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// These explicit Bind and Unbind implementations carry no DispId, unlike their public
        /// counterparts with ids 20001 and 20002.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IInputOutputLayer.Bind([In()] uint index, [In()] uint mouse_mask, [In()] uint modifier_mask);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IInputOutputLayer.Unbind([In()] uint index);
        
        /// <summary>
        /// AddAt gives the placement as four int edges in the same left, top, right, bottom order
        /// as tagRECT, where Add passes only the layer.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddAt([MarshalAs(UnmanagedType.Interface)] [In()] ILayer pILayer, [In()] int left, [In()] int top, [In()] int right, [In()] int bottom);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cancel();
    }
    
    /// <summary>
    /// Dispatch ids run from 1 to 22 with no gaps, covering mouse, key, coordinate, layer and focus
    /// notifications; code that matches events by id must use these exact numbers.
    /// </summary>
    public enum LayerMgrEventsIds
    {
        
        dispid_OnLButtonDblClick = 1,
        
        dispid_OnLButtonDown = 2,
        
        dispid_OnLButtonUp = 3,
        
        dispid_OnRButtonDblClick = 4,
        
        dispid_OnRButtonDown = 5,
        
        dispid_OnRButtonUp = 6,
        
        dispid_OnMButtonDblClick = 7,
        
        dispid_OnMButtonDown = 8,
        
        dispid_OnMButtonUp = 9,
        
        dispid_OnMouseMove = 10,
        
        dispid_OnMouseWheel = 11,
        
        dispid_OnKey = 12,
        
        dispid_OnKeyDown = 13,
        
        dispid_OnKeyUp = 14,
        
        dispid_OnKeyPress = 15,
        
        dispid_OnCoordinatesChanged = 16,
        
        dispid_OnMouseEnter = 17,
        
        dispid_OnMouseLeave = 18,
        
        dispid_OnLayerAdded = 19,
        
        dispid_OnLayerRemoved = 20,
        
        dispid_OnLayerHiddenChanged = 21,
        
        dispid_OnHasFocusChanged = 22,
    }

    /// <summary>
    /// Each value is a distinct single bit, so values combine with bitwise OR: FEIMOUSE_SECONDARY |
    /// FEIMOUSE_DOUBLE is 2 | 8 = 10. The enum has no Flags attribute, so ToString on a combined
    /// value prints the number.
    /// </summary>
    public enum MouseButtons
    {
        
        FEIMOUSE_PRIMARY = 1,
        
        FEIMOUSE_SECONDARY = 2,
        
        FEIMOUSE_TERTIARY = 4,
        
        FEIMOUSE_DOUBLE = 8,
        
        FEIMOUSE_WHEEL = 16,
    }
    
    /// <summary>
    /// Left and right keys have separate bits, and each plain name is their union: FEIKEY_SHIFT is
    /// 1 | 2 = 3, FEIKEY_CONTROL is 4 | 8 = 12 and FEIKEY_ALT is 16 | 32 = 48. So (mask &amp;
    /// FEIKEY_CONTROL) != 0 matches either control key.
    /// </summary>
    public enum MouseModifiers
    {
        
        FEIKEY_LSHIFT = 1,
        
        FEIKEY_RSHIFT = 2,
        
        FEIKEY_SHIFT = 3,
        
        FEIKEY_LCONTROL = 4,
        
        FEIKEY_RCONTROL = 8,
        
        FEIKEY_CONTROL = 12,
        
        FEIKEY_LALT = 16,
        
        FEIKEY_RALT = 32,
        
        FEIKEY_ALT = 48,
    }

    /// <summary>
    /// Sequential layout with Pack 8 and only double fields leaves no padding, so PhysicalPoint and
    /// PhysicalSize are 16 bytes each and PhysicalRect is 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct PhysicalPoint
    {
        
        public double x;
        
        public double y;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct PhysicalRect
    {
        
        public double left;
        
        public double top;
        
        public double right;
        
        public double bottom;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct PhysicalSize
    {
        
        public double cx;
        
        public double cy;
    }
    
    /// <summary>
    /// Six doubles laid out in field order a11, a12, a13, a21, a22, a23, 48 bytes with no padding;
    /// reordering the fields would change the layout the native side reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct Transform
    {
        
        public double a11;
        
        public double a12;
        
        public double a13;
        
        public double a21;
        
        public double a22;
        
        public double a23;
    }
    
    /// <summary>
    /// Multiply, Inverse and Apply all return interface references marshalled as
    /// UnmanagedType.Interface. Multiply takes its other operand as a Transformation, and Apply
    /// maps one CoordinateFloat to another.
    /// </summary>
    [Guid("b891cae5-b2a6-425d-b79d-f0048b4ef3dd")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class TransformationClass : ITransformation, Transformation
    {
        
        [DispId(1610743821)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Transformation Multiply([MarshalAs(UnmanagedType.Interface)] [In()] Transformation pIWith);
        
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Transformation Inverse();
        
        [DispId(1610743822)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CoordinateFloat Apply([MarshalAs(UnmanagedType.Interface)] [In()] CoordinateFloat pICoordinate);
    }

    /// <summary>
    /// Values are stored as ordinary ints 0, 1 and 2, so a native value outside that range still
    /// casts to VSyncType without error.
    /// </summary>
    public enum VSyncType
    {
        VSync_Off = 0,
        VSync_On = 1,
        VSync_Auto = 2,
    }

    /// <summary>
    /// InterfaceIsIDispatch routes calls through IDispatch::Invoke, so an implementation is reached
    /// by dispatch id 1 rather than by vtable slot; OnLUTChanged carries no arguments.
    /// </summary>
    [Guid("0cd952f7-6e41-4d3a-a1be-722db3f452fa")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _ILUTEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLUTChanged();
    }

    /// <summary>
    /// Both fields sit at offset 0 in a 4-byte explicit layout, making this a union: writing
    /// hRemote overwrites hInproc, and nothing in the struct records which field was last written.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=4, Size=4)]
    public struct __MIDL_IWinTypes_0009
    {
        
        [FieldOffset(0)]
        public int hInproc;
        
        [FieldOffset(0)]
        public int hRemote;
    }
    
    /// <summary>
    /// An int followed by the 4-byte union at Pack 4 gives 8 bytes in total; fContext is the only
    /// field outside the union.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct _RemotableHandle
    {
        
        public int fContext;

        public __MIDL_IWinTypes_0009 u;
    }
    
    /// <summary>
    /// Four 32-bit ints in left, top, right, bottom order, 16 bytes, the same edge order AddAt
    /// takes as separate arguments.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct tagRECT
    {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
    }
}
