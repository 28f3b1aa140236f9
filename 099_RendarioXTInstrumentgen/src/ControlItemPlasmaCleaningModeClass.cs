/*
 * Wraps a COM coclass that sets a target enPlasmaCleaningMode and reads the current one. Both
 * members forward by InternalCall to the COM object created under the class GUID, and events come
 * through the interface in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("94768CC2-AC8A-4EA1-9A9E-40AEBCE1F41C")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemPlasmaCleaningModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemPlasmaCleaningModeClass : global::Rendario.XT.Instrument.gen.IControlItemPlasmaCleaningMode, global::Rendario.XT.Instrument.gen.ControlItemPlasmaCleaningMode, global::Rendario.XT.Instrument.gen.IControlItemPlasmaCleaningModeEvents_Event 
	{ 
		/// <summary>
		/// An omitted CallType is sent as enum value 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enPlasmaCleaningMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
			/// <summary>
			/// Value has only a getter and asks the COM object on every read, so it is never a
			/// cached copy of a managed field.
			/// </summary>
			public virtual extern global::Rendario.XT.Instrument.gen.enPlasmaCleaningMode Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		}
}
