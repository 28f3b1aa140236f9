/*
 * Wraps the COM class behind the Beam interfaces. Every member is extern, so calls and property
 * reads go to the unmanaged object, and IBeamEvents is declared as its event source. GetBeam3
 * hands out the related Beam3 object, whose methods include entering and leaving legacy mode.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	[Guid("BD53CDAC-9BC3-471D-A3C1-A63C254937DC"), ComSourceInterfaces(typeof(IBeamEvents)), ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class BeamClass : IBeam, Beam, IBeamEvents_Event
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Beam3 GetBeam3();
		/// <summary>
		/// Each property is read-only; its getter is supplied by the runtime and asks the COM
		/// object for the value on every read.
		/// </summary>
		public virtual extern DetectorList ActiveDetectorList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern IDetectorLists DetectorLists { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Instrument.gen.ImageDataSource Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Gui.gen.Configurator DatabarConfigurator { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Instrument.gen.enDBBeamType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
		public virtual extern Rendario.XT.Gui.gen.UserMemento UserMemento { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
	}
}
