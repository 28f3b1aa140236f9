/*
 * Declares the dual COM interface, callable by vtable or IDispatch, that BeamClass implements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rendario.XT.ViewServer.gen
{
	[Guid("55B9CE78-C4E9-497A-80ED-5957BA133132"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
	public interface IBeam
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Beam3 GetBeam3();
		/// <summary>
		/// Member order sets the vtable slots used for early-bound calls, so reordering these
		/// properties would call the wrong entries.
		/// </summary>
		DetectorList ActiveDetectorList { get; }
		IDetectorLists DetectorLists { get; }
		Rendario.XT.Instrument.gen.ImageDataSource Image { get; }
		Rendario.XT.Gui.gen.Configurator DatabarConfigurator { get; }
		Rendario.XT.Gui.gen.UserMemento UserMemento { get; }
		Rendario.XT.Instrument.gen.enDBBeamType Type { get; }
	}


}
