/*
 * Wraps a COM coclass that sets a target enFegStateMachineState through one InternalCall method on
 * the COM object created under the class GUID. Events are delivered via the interface in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("C72DA2F9-37E1-4A75-AE39-04197A8ED281")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemFegStateMachineEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemFegStateMachineClass : global::Rendario.XT.Instrument.gen.IControlItemFegStateMachine, global::Rendario.XT.Instrument.gen.ControlItemFegStateMachine, global::Rendario.XT.Instrument.gen.IControlItemFegStateMachineEvents_Event 
	{ 
		/// <summary>
		/// Each SetTargetValue in these control item classes uses dispatch id 1, which works
		/// because each belongs to a separate COM class; omitting CallType sends 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enFegStateMachineState enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
