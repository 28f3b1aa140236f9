/*
 * Declares a COM interface through which managed code drives an unmanaged layer manager. It covers
 * adding, removing, placing, hiding and focusing layers; binding mouse input, hot keys and timers;
 * and reading image and physical transforms and bounds. ComImport and TypeIdentifier make it an
 * embedded interop type with no managed implementation, so every call crosses into COM. Late-bound
 * callers reach members through their DispIds. Early-bound calls use vtable slots in declaration
 * order, so members must not be reordered, inserted or removed.
 */
namespace Rendario.Imaging.gen
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// This Guid is the interface identity. With TypeIdentifier, embedded copies are treated as
	/// equivalent by Guid and full name, so it must match the unmanaged interface id exactly.
	/// </summary>
	[Guid("E0C6E0AF-A893-4549-B037-A75CAD523366")]
	[TypeIdentifier]
	[ComImport]
	public interface ILayerMgr : IInputOutputLayer
	{
		[DispId(10001)]
		string Name
		{
			[DispId(10001)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(10001)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(10002)]
		bool Hidden
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(20001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Bind([In] uint index, [In] uint mouse_mask, [In] uint modifier_mask);
		
		[DispId(20002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Unbind([In] uint index);
		
		[DispId(-501)]
		uint BackColor
		{
			[DispId(-501)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(-501)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(1)]
		ILayers Layers
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddAt([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [In] int left, [In] int top, [In] int right, [In] int bottom);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetHotKey([In] [MarshalAs(UnmanagedType.BStr)] string key, [In] [MarshalAs(UnmanagedType.IDispatch)] object pILayer, [In] [MarshalAs(UnmanagedType.BStr)] string method, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p1, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p2, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p3, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p4);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnsetHotKey([In] [MarshalAs(UnmanagedType.BStr)] string key, [In] [MarshalAs(UnmanagedType.IDispatch)] object pILayer);
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BindMouse([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [In] int index, [In] int mouse_mask, [In] int modifier_mask);
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnbindMouse([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [In] int index);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Hide([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [In] int bHide);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTimer([In] int interval, [In] [MarshalAs(UnmanagedType.IDispatch)] object pILayer, [In] [MarshalAs(UnmanagedType.BStr)] string method, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p1, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p2, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p3, [In] [MarshalAs(UnmanagedType.Struct)] [Optional] object p4);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnsetTimer([In] [MarshalAs(UnmanagedType.IDispatch)] object pILayer, [In] [MarshalAs(UnmanagedType.BStr)] string method);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void get_Frame([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [MarshalAs(UnmanagedType.Interface)] out IRectangle pIFrame, [In] int AsOffsetRect);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void put_Frame([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer, [In] [MarshalAs(UnmanagedType.Interface)] IRectangle pIFrame);
		[DispId(14)]
		bool BackingBitmap
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Flush();
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Cancel();
		[DispId(17)]
		bool UseHardwareAcceleration
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(18)]
		bool ShareTransformsWithParent
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(19)]
		ulong Cursor
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer SetFocus([In] [MarshalAs(UnmanagedType.Interface)] ILayer pILayer);
		
		[DispId(21)]
		VSyncType VSync
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(22)]
		Transformation ImageTransform
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(23)]
		IRectangleInt ImageBounds
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(24)]
		Transformation PhysicalTransform
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(25)]
		RectangleFloat PhysicalBounds
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(28)]
		bool HoverMouseWheel
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[param: In]
			set;
		}
	}
}
