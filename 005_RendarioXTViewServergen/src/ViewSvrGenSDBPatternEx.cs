/*
 * Declares COM interop interfaces through which .NET code reads pattern parameters, creates
 * pattern shapes, manages groups and lists of shapes, and receives their events. Every interface
 * is marked ComImport, so the runtime supplies each member and forwards calls to the COM object;
 * nothing here holds state. A factory creates shapes; groups and lists accept IPatternShapeEx
 * instances through Add and support foreach; the line and list event dispinterfaces pair with
 * ComVisible(false) delegates of matching signature. IUnknown-based and dual interfaces bind by
 * slot, so member order and signatures must match the server exactly.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ViewServer.gen
{
	/// <summary>
	/// InterfaceType(1) makes this an IUnknown-only interface, so callers bind by vtable slot in
	/// declaration order. Each getter returns a parameter object marshaled as an interface pointer,
	/// not a raw bool, int or float.
	/// </summary>
	[Guid("1003545F-C4BE-4AD2-A1EA-BF9B46104A61")]
	[TypeLibType(256)]
	[InterfaceType(1)]
	[ComImport]
	public interface IPatternCrossSectionEx
	{
		[DispId(1610678272)]
		ParameterBoolean CrossSectionMill { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678273)]
		ParameterInteger MultiScanPassCount { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678274)]
		ParameterFloat ScanRatio { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}

	/// <summary>
	/// Repeats the three members of IPatternCrossSectionEx in the same order and with the same
	/// DispIds, then adds LastLineMultiplier, so the first three slots line up. It does not derive
	/// from that interface, so a cast to this type queries for its own GUID separately.
	/// </summary>
	[ComImport]
	[InterfaceType(1)]
	[Guid("DBCFD594-47BF-45D1-917E-9F882244F5A4")]
	[TypeLibType(256)]
	public interface IPatternCrossSectionEx2
	{
		[DispId(1610678272)]
		ParameterBoolean CrossSectionMill { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678273)]
		ParameterInteger MultiScanPassCount { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(1610678274)]
		ParameterFloat ScanRatio { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610678275)]
		ParameterFloat LastLineMultiplier { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// Endpoint detection settings as parameter objects. With InterfaceType(1), calls go by slot
	/// order, so the DispIds 1 to 5 do not decide which member runs; reordering the members would.
	/// </summary>
	[TypeLibType(256)]
	[Guid("4C531FB1-CE8A-4E7E-9B1B-E9C3C0E1EE87")]
	[ComImport]
	[InterfaceType(1)]
	public interface IPatternEndpointDetectionEx
	{
		[DispId(1)]
		ParameterBoolean IsEndpointDetectionEnabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		ParameterEndpointSignalType EndpointDetectionSignalType
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		ParameterEndpointType EndpointDetectionEndpointType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		ParameterInteger EndpointNum { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		ParameterEndpointAlgorithmType AlgorithmType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// Four float parameters in slot order; swapping any two would make each getter return the
	/// other's server value.
	/// </summary>
	[Guid("F477241D-B191-4581-8AAB-C220EC011FF4")]
	[TypeLibType(256)]
	[ComImport]
	[InterfaceType(1)]
	public interface IPatternEndpointDetectionThresholdBasedEx
	{
		[DispId(1)]
		ParameterFloat TimeAveragingInterval { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		ParameterFloat InitialThreshold { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(3)]
		ParameterFloat PeakThresholdCoefficient { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(4)]
		ParameterFloat TroughThresholdCoefficient { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// TypeLibType(4160) sets the dual and dispatchable flags, and with no InterfaceType attribute
	/// the interface defaults to dual, so both vtable order and DispIds must match the server.
	/// </summary>
	[TypeLibType(4160)]
	[Guid("93228EFB-6C71-4CCE-81DF-F39714E0E461")]
	[ComImport]
	public interface IPatternFactoryEx
	{
		/// <summary>
		/// Each Create method returns an object of the named Pattern...Ex type, marshaled as an
		/// interface pointer.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternRectangleEx CreateRectangle();

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PatternCleaningCrossSectionEx CreateCleaningCrossSection();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternRegularCrossSectionEx CreateRegularCrossSection();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternBitmapEx CreateBitmap();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternLineEx CreateLine();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PatternPolyLineEx CreatePolyLine();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternCircleEx CreateCircle();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternGroupEx CreateGroup();

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		PatternStreamFileEx CreateStreamFile();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PatternPolygonEx CreatePolygon();
	}

	/// <summary>
	/// Dual interface that is both a shape and a collection of shapes. .NET does not place
	/// base-interface members in a derived COM interface's vtable, so Clone and GetEnumerator are
	/// redeclared here to occupy this interface's own slots.
	/// </summary>
	[TypeLibType(4160)]
	[ComImport]
	[Guid("C2DD83EB-3C98-49D4-BD59-CEA88992988E")]
	public interface IPatternGroupEx : IPatternShapeEx, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPatternShape Clone();

		/// <summary>
		/// DispId -4 is the standard new-enum id; the custom marshaler wraps the server's
		/// IEnumVARIANT as an IEnumerator so foreach over the group works.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Accepts any IPatternShapeEx, which by type includes another IPatternGroupEx.
		/// </summary>
		[DispId(258)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IPatternShapeEx pShape);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(259)]
		void Remove([In] int Item);

		[DispId(260)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Ungroup();
	}

	/// <summary>
	/// Dispatchable event interface for groups. OnError and OnApplicationChanged are redeclared
	/// with new so they hold slots in this interface and not only in the base.
	/// </summary>
	[ComImport]
	[Guid("671E9816-13CB-494F-926A-195A6A320275")]
	[TypeLibType(4352)]
	public interface IPatternGroupExEvents : IPatternShapeExEvents
	{
		/// <summary>
		/// UnmanagedType.Error marshals the int as an HRESULT value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void OnApplicationChanged([In] [MarshalAs(UnmanagedType.IDispatch)] object pApplication);
	}

	/// <summary>
	/// Line shape as a dual interface. The seven float getters after Clone carry no DispId or
	/// marshaling attributes; their slots follow Clone in declaration order.
	/// </summary>
	[Guid("8B78A41D-F8E1-4FFA-8BC8-421F8FABD307")]
	[TypeLibType(4160)]
	[ComImport]
	public interface IPatternLineEx : IPatternShapeEx
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPatternShape Clone();
		/// <summary>
		/// The fully qualified Common.gen name fixes which ParameterFloat is meant, since
		/// Instrument.gen is also imported.
		/// </summary>
		Rendario.XT.Common.gen.ParameterFloat StartX { get; }
		Rendario.XT.Common.gen.ParameterFloat StartY { get; }
		Rendario.XT.Common.gen.ParameterFloat EndX { get; }
		Rendario.XT.Common.gen.ParameterFloat EndY { get; }
		Rendario.XT.Common.gen.ParameterFloat Length { get; }
		Rendario.XT.Common.gen.ParameterFloat Overlap { get; }
		Rendario.XT.Common.gen.ParameterFloat Pitch { get; }
	}

	/// <summary>
	/// InterfaceType(2) makes this a pure dispinterface, so calls are matched by DispId 1 to 3
	/// rather than by slot, and these ids must match the server's dispinterface.
	/// </summary>
	[Guid("C96524B0-7C75-4C92-9545-0AE5BEB5A3FB")]
	[InterfaceType(2)]
	[TypeLibType(4096)]
	[ComImport]
	public interface IPatternLineExEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnError([In] [MarshalAs(UnmanagedType.Error)] int Error);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnApplicationChanged([In] [MarshalAs(UnmanagedType.IDispatch)] object pApplication);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStateChanged([In] enPatternState State);
	}

	/// <summary>
	/// Each delegate mirrors one event method's parameter list. ComVisible(false) keeps them out of
	/// any exported type library.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPatternLineExEvents_OnApplicationChangedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pApplication);

	[ComVisible(false)]
	public delegate void IPatternLineExEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Error)] int Error);

	[ComVisible(false)]
	public delegate void IPatternLineExEvents_OnStateChangedEventHandler([In] enPatternState State);

	/// <summary>
	/// Dual shape collection with Add, Remove and foreach enumeration through the same new-enum
	/// marshaling as the group.
	/// </summary>
	[TypeLibType(4160)]
	[Guid("50EFE1A2-76C3-4B2D-8CD8-406D0679AEF4")]
	[ComImport]
	public interface IPatternListEx : IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IPatternShapeEx pShape);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In] int Item);
		/// <summary>
		/// Mode has no attributes and, being declared last, takes the slot after Remove. Its type
		/// comes from Instrument.gen, not Common.gen.
		/// </summary>
		Rendario.XT.Instrument.gen.ParameterMillMode Mode { get; }
	}

	/// <summary>
	/// Dispinterface for list membership events; each carries an int PatternID and is matched by
	/// DispId.
	/// </summary>
	[Guid("9A01007E-8063-437C-A217-6F4513A33AA1")]
	[InterfaceType(2)]
	[TypeLibType(4096)]
	[ComImport]
	public interface IPatternListExEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnPatternAdded([In] int PatternID);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnPatternRemoved([In] int PatternID);
	}

	/// <summary>
	/// Signatures match OnPatternAdded and OnPatternRemoved exactly.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPatternListExEvents_OnPatternAddedEventHandler([In] int PatternID);

	[ComVisible(false)]
	public delegate void IPatternListExEvents_OnPatternRemovedEventHandler([In] int PatternID);

	/// <summary>
	/// IUnknown-only interface with no DispIds, so it is reachable only through its vtable in this
	/// order. Every method returns void, so under default HRESULT translation a failing call
	/// surfaces as an exception, not a return code.
	/// </summary>
	[Guid("29AA3385-57A8-4F77-AFC4-FC3180DC5026")]
	[ComImport]
	[InterfaceType(1)]
	[TypeLibType(256)]
	public interface IPatternListInternal
	{
		/// <summary>
		/// Each scan field size has two setters: this one takes an untyped IUnknown, the CI4 one a
		/// typed ControlItemFloat. They are separate slots, not .NET overloads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetElectronScanFieldSizeCI([In] [MarshalAs(UnmanagedType.IUnknown)] object value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIonScanFieldSizeCI([In] [MarshalAs(UnmanagedType.IUnknown)] object value);

		/// <summary>
		/// Both beam indices are set in one call and read back together by GetBeamIndex through two
		/// out parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetBeamIndex([In] int ElectronBeamIndex, [In] int IonBeamIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBeamIndex(out int ElectronBeamIndex, out int IonBeamIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SequenceNumberChanged([In] int ShapeID, [In] int OldSequenceNumber, [In] int NewSequenceNumber);

		/// <summary>
		/// The result arrives as a VARIANT marshaled to object; the caller must cast it, since this
		/// signature does not fix its element type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetItemsOnSequenceNumber([In] int SequenceNumber, [Out] [MarshalAs(UnmanagedType.Struct)] out object SafeArrayOfPatternShapes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareForParallelMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CleanupAfterParallelMill();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PatternTimeChanged();

		/// <summary>
		/// IsValid returns nothing, so a failed check can reach the caller only as an exception
		/// from a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsValid();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisconnectParameters();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetElectronScanFieldSizeCI4([In] [MarshalAs(UnmanagedType.Interface)] ControlItemFloat value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefaultBeamType([In] enDBBeamType BeamType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetBeamTypeAccess([In] enAccessType AccessType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIonScanFieldSizeCI4([In] [MarshalAs(UnmanagedType.Interface)] ControlItemFloat value);

		/// <summary>
		/// Index and PatternID are separate values; the id is returned through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPatternID([In] int Index, out int PatternID);
	}
}
