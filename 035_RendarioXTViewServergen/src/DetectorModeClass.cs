/*
 * Wraps a COM class that reports the active detector, the detector mode and the available
 * detectors, and resolves a path string for a given detector; IDetectorModeEvents is declared as
 * its event source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	[Guid("2D24946A-E253-4B3E-8F7B-BE2258197438"), ComSourceInterfaces(typeof(IDetectorModeEvents)), ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class DetectorModeClass : IDetectorMode, DetectorMode, IDetectorModeEvents_Event
	{
		// Methods
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPathForDetector([In, MarshalAs(UnmanagedType.Interface)] Rendario.XT.Instrument.gen.IDetector Detector, [MarshalAs(UnmanagedType.BStr)] out string Path);
		/// <summary>
		/// These getters are supplied by the runtime and read from the COM object; none of them can
		/// be set from managed code.
		/// </summary>
		public virtual extern Rendario.XT.Instrument.gen.IDetector ActiveDetector { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Instrument.gen.enDetectorMode DetectorMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern IDetectors2 Detectors { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}
}
