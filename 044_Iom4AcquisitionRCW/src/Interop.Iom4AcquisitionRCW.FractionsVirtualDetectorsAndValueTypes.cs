/*
 * Declares the COM interop types for an acquisition object model. There are three IUnknown-based
 * interfaces and a set of enums and structs that the runtime marshals across the COM boundary.
 * IVirtualDetectorFactory hands out virtual detectors as raw IUnknown objects, which callers cast
 * to interfaces such as IVirtualDetectorCenterOfMass. IVaridistantFractions exchanges RangeInt
 * records through SAFEARRAYs. None of these types hold logic, so field order, packing and
 * marshaling attributes must match the unmanaged layout exactly, and member order fixes each
 * interface's vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Iom4AcquisitionRCW
{
	/// <summary>
	/// The interface derives only from IUnknown, so the runtime calls its members through vtable
	/// slots in declaration order. Inserting or reordering members here or in the other interfaces
	/// would call the wrong native method.
	/// </summary>
	[Guid("12A64E1D-09AA-4669-B368-1C7F7A966F82"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IUpdateActiveAcquisition
	{
		/// <summary>
		/// InternalCall on a ComImport interface means the runtime supplies the body by forwarding
		/// to the COM object. A failing HRESULT is thrown as an exception rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateParameters();
	}
	[Guid("20869B5B-3D44-43AF-AE61-222AA2D60F22"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IVaridistantFractions
	{
		/// <summary>
		/// The getter and setter take two consecutive vtable slots, getter first as declared.
		/// </summary>
		[DispId(0x60020000)]
		RangeInt[] Fractions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)]
			set;
		}
	}
	[Guid("6C17B135-3885-440F-AEB4-8782E498EA03"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IVirtualDetectorCenterOfMass
	{
		[DispId(0x60020000)]
		double OrientationAngle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
	[Guid("4B9F7F4A-B349-417C-A1F2-17921474E5B0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IVirtualDetectorFactory
	{
		/// <summary>
		/// Only a getter is declared, so this property takes a single vtable slot ahead of
		/// SupportsVirtualDetector.
		/// </summary>
		[DispId(0x60020000)]
		int MaximumNumberOfVirtualDetectors
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// The GUID is passed by reference as a pointer, matching a REFIID parameter, so callers
		/// must pass a variable rather than a literal.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool SupportsVirtualDetector([In] ref Guid riidOperation);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateVirtualDetector([In] ref Guid riidOperation);
		/// <summary>
		/// The object is marshaled back as its IUnknown pointer, so a wrapper obtained from
		/// CreateVirtualDetector or VirtualDetectors can be passed as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveVirtualDetector([In][MarshalAs(UnmanagedType.IUnknown)] object vd);
		[DispId(0x60020004)]
		object[] VirtualDetectors
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)]
			get;
		}
	}
	/// <summary>
	/// Enum values cross the boundary as 32-bit integers, so the explicit numbers here and in the
	/// later enums must match the native definitions.
	/// </summary>
	public enum ImageCorrectionMode
	{
		ImageCorrectionMode_None = 0,
		ImageCorrectionMode_Dark = 1,
		ImageCorrectionMode_DarkAndGain = 2
	}
	public enum ImageQualityOptions
	{
		ImageQualityOptions_MaximizeQuality = 0,
		ImageQualityOptions_MaximizeSpeed = 1
	}
	public enum ImagingMode
	{
		ImagingMode_Integrating = 0,
		ImagingMode_Counting = 1
	}
	public enum InsertionState
	{
		InsertionState_Unknown = 0,
		InsertionState_Retracted = 1,
		InsertionState_Inserting = 2,
		InsertionState_Inserted = 3,
		InsertionState_Retracting = 4
	}
	public enum JobState
	{
		JobState_Waiting = 0,
		JobState_Stalled = 1,
		JobState_Transferring = 2,
		JobState_Completed = 3,
		JobState_Cancelled = 4,
		JobState_Failed = 5
	}
	/// <summary>
	/// With Pack = 8 the doubles align to 8 bytes, so origin at offset 0 is followed by 4 bytes of
	/// padding. That puts x at 8, y at 16 and z at 24, for a total size of 32.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct LocationCoordinates
	{
		public int origin;
		public double x;
		public double y;
		public double z;
	}
	public enum NotOperationalCause
	{
		NotOperationalCause_Okay = 0,
		NotOperationalCause_NotOperational = 1,
		NotOperationalCause_NoConnection = 2,
		NotOperationalCause_VacuumLevel = 3,
		NotOperationalCause_NotAtOperationalTemperature = 4,
		NotOperationalCause_NotCalibrated = 5,
		NotOperationalCause_HardwareFailure = 6,
		/// <summary>
		/// No member has the value 7, so a 7 cast to this enum raises no error but matches no name.
		/// </summary>
		NotOperationalCause_CoolingFailure = 8,
		NotOperationalCause_WaterleakDetected = 9,
		NotOperationalCause_LowWaterFlow = 10,
		NotOperationalCause_ConfigurationMismatch = 11,
		NotOperationalCause_DeviceInSafeState = 12,
		NotOperationalCause_MissingLicense = 13,
		NotOperationalCause_UnderExternalControl = 14,
		NotOperationalCause_DisabledForHeatingCycle = 15
	}
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct OperationalStatusInfo
	{
		/// <summary>
		/// VariantBool marshals as a 2-byte VARIANT_BOOL in which true is -1. The int that follows
		/// starts at offset 4.
		/// </summary>
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool operational;
		/// <summary>
		/// This is a plain int rather than an enum type, so any value the other side sends is kept
		/// unchanged.
		/// </summary>
		public int notOperationalCauseID;
		/// <summary>
		/// The string travels as a BSTR pointer and is converted to and from a managed string
		/// whenever the struct crosses the boundary.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string notOperationalCauseDescription;
	}
	/// <summary>
	/// Both fields are ints, so Pack = 4 leaves no padding and the struct is 8 bytes.
	/// </summary>
	[Guid("F9699A58-A744-4273-A4DA-5CA341007001"), StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct OpticsShutterSettings
	{
		public int postSpecimenInput;
		public int preSpecimenInput;
	}
	public enum OutputFileFormat
	{
		OutputFileFormat_MRC = 0,
		OutputFileFormat_MRCPacked = 1,
		OutputFileFormat_TIFF = 2,
		OutputFileFormat_TIFF_LZW = 3,
		OutputFileFormat_TIFF_EER = 4,
		OutputFileFormat_DM4 = 5
	}
	[Guid("E3D5A76E-332E-405B-87A8-A4382C2EA333"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct PositionError
	{
		public int segmentId;
		public double shapingTime;
		/// <summary>
		/// ElementLine is laid out inline after shapingTime, so its own size and alignment shift
		/// every later offset.
		/// </summary>
		public ElementLine element;
		public double currentPositionError;
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool referenceAcquisitionAcceptanceIsRecommended;
	}
	/// <summary>
	/// This matches PositionError without shapingTime, so the two layouts are not interchangeable.
	/// </summary>
	[Guid("B21222E1-682E-4298-9520-8779311DA96B"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct PositionError2
	{
		public int segmentId;
		public ElementLine element;
		public double currentPositionError;
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool referenceAcquisitionAcceptanceIsRecommended;
	}
	public enum ProtectionCause
	{
		ProtectionCause_None = 0,
		ProtectionCause_UnsupportedOpticalSettings = 1,
		ProtectionCause_UnsupportedEnergyFilterSettings = 2,
		ProtectionCause_UnsupportedSourceSettings = 3,
		ProtectionCause_DeviceSafetyFailure = 4,
		ProtectionCause_TooHighDose = 5,
		ProtectionCause_DeviceCollision = 6
	}
	public enum ProtectionEffect
	{
		ProtectionEffect_None = 0,
		ProtectionEffect_ForcedBlank = 1,
		ProtectionEffect_CloseColumnValves = 2,
		ProtectionEffect_DeviceRetract = 3,
		ProtectionEffect_OperationFailed = 4
	}
	public enum ProtectionMechanism
	{
		/// <summary>
		/// Numbering starts at 1, so default(ProtectionMechanism), which is 0, matches no member.
		/// </summary>
		ProtectionMechanism_SystemStateCheck = 1,
		ProtectionMechanism_OverdoseDetection = 2,
		ProtectionMechanism_DosePrediction = 3,
		ProtectionMechanism_CollisionPrevention = 4
	}
	[Guid("5E65F0E4-7A40-4F67-8A0B-9CA7C836394A"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ProtectionStatusInfo
	{
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool protectionActive;
		public int protectionCauseId;
		public int protectionEffectId;
		[MarshalAs(UnmanagedType.BStr)]
		public string protectionCauseDescription;
	}
	[Guid("9D1DCFEF-3B82-405E-9CDE-D7275A09F71A"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct RangeDouble
	{
		public double minimum;
		public double maximum;
	}
	/// <summary>
	/// This is the element type of IVaridistantFractions.Fractions, 8 bytes with no padding.
	/// </summary>
	[Guid("9FCA3885-152E-43F3-AEBE-6C6C080EF471"), StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct RangeInt
	{
		public int minimum;
		public int maximum;
	}
	public enum RecordingState
	{
		RecordingState_NotRecording = 0,
		RecordingState_PreRecording = 1,
		RecordingState_Recording = 2
	}
	[Guid("B4481B3A-3156-4367-A425-982B4454E06F"), StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct RectangleInt
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
	/// <summary>
	/// The int follows the double at offset 8, and trailing padding rounds the struct up to 16
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ReferenceAcquisitionCameraDefaults
	{
		public double defaultExposureTime;
		public int numberOfAcquisitions;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ReferenceAcquisitionCameraInputRange
	{
		public int rangeGroup;
		public int minimumIntensity;
		public int maximumIntensity;
		/// <summary>
		/// supportsDoseRate sits at offset 12 and leaves 2 bytes of padding before minimumDoseRate
		/// at 16. supportsTotalDose at 36 likewise precedes minimumTotalDose at 40, and the struct
		/// totals 56 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool supportsDoseRate;
		public double minimumDoseRate;
		public double maximumDoseRate;
		public int areaFactor;
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool supportsTotalDose;
		public double minimumTotalDose;
		public double maximumTotalDose;
	}
	[Guid("3F8FA945-8848-47F6-8128-68D989ABF47A"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ReferenceAcquisitionEDXPreconditions
	{
		public double maximumDeadTime;
		public int minimumOCR;
	}
	[Guid("677236DD-F45F-45D0-9BF7-903F482B1A68"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ReferenceAcquisitionEdxAvailableSegment
	{
		public int segmentId;
		public int notAvailableCauseID;
		[MarshalAs(UnmanagedType.BStr)]
		public string notAvailableReasonDescription;
	}
	public enum ReferenceDataType
	{
		ReferenceDataType_Dark = 0,
		ReferenceDataType_Gain = 1,
		ReferenceDataType_GainAndOffset = 2,
		ReferenceDataType_Linearization = 3
	}
	public enum SegmentNotAvailableCause
	{
		NotAvailableCause_OK = 0,
		NotAvailableCause_HighDeadTime = 1,
		NotAvailableCause_LowCounts = 2,
		NotAvailableCause_SegmentDisabled = 3
	}
	public enum SimulatorFault
	{
		SimulatorFault_DeviceNotConnected = 0
	}
	[Guid("92ECC0FF-479C-425C-850B-878F2AD75D79"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct Size2dDouble
	{
		public double width;
		public double height;
	}
	[Guid("C68C1AF2-FB0A-409E-9D3E-E1DDA9DEE2A1"), StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct Size2dInt
	{
		public int width;
		public int height;
	}
	public enum SystemBlankerShutters
	{
		SystemBlankerShutters_PreSpecimen = 0,
		SystemBlankerShutters_PostSpecimen = 1
	}
	public enum SystemHeatingSupportState
	{
		SystemHeatingSupportState_Unprepared = 0,
		SystemHeatingSupportState_Preparing = 1,
		SystemHeatingSupportState_Prepared = 2,
		SystemHeatingSupportState_Recovering = 3,
		SystemHeatingSupportState_Error = 4
	}
	public enum TemperatureState
	{
		TemperatureState_Unknown = 0,
		TemperatureState_RoomTemperature = 1,
		TemperatureState_OperationalTemperature = 2,
		TemperatureState_OptimalTemperature = 3
	}
	public enum TransitionType
	{
		TransitionType_K = 0,
		TransitionType_L = 1,
		TransitionType_M = 2
	}
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct VirtualDetectorBitMask
	{
		/// <summary>
		/// bitMap follows the 16-byte boundingBox at offset 16. Nothing here ties the byte array's
		/// length to the box's dimensions.
		/// </summary>
		public RectangleInt boundingBox;
		[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]
		public byte[] bitMap;
	}
	public enum enObjectModelErrorCodes
	{
		E_NOT_OPERATIONAL = -2147220992,
		E_ACQ_IN_PROGRESS = -2147220991,
		/// <summary>
		/// With no explicit value, the compiler assigns the previous member plus one, -2147220991 +
		/// 1 = -2147220990, which keeps the codes consecutive.
		/// </summary>
		E_DEVICE_PROTECTION,
		E_ABORTED = -2147220989,
		E_INVALID_STATE = -2147220988,
		E_RECORDING_CACHE_FULL = -2147220987,
		E_REFERENCE_IMAGE_MISSING = -2147220986,
		E_NOT_SUPPORTED = -2147220985,
		E_INCOMPLETE_SETTINGS = -2147220984
	}
	[Guid("75813B2C-547D-4DF2-BE6B-0C8F1F23065C"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct factorStateInformation
	{
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool isDefault;
		public double HighTension;
		/// <summary>
		/// DateTime is marshaled as an OLE Automation DATE, an 8-byte double. After the 2-byte
		/// isDefault padded to 8 and HighTension at 8, time sits at offset 16.
		/// </summary>
		public DateTime time;
	}
	/// <summary>
	/// This matches factorStateInformation field for field but is a separate type with its own
	/// GUID, so neither can be passed where the other is expected.
	/// </summary>
	[Guid("DD072A19-81A9-4794-934F-C0AC4EB8992C"), StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct gainStateKeyValuePair
	{
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool isDefault;
		public double HighTension;
		public DateTime time;
	}
}
