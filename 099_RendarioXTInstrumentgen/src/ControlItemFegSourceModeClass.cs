/*
 * Wraps a COM coclass whose only member sets a target enFegSourceMode, forwarded by InternalCall
 * to the COM object under the class GUID. Events come in through the interface named in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("7F92747D-F9BD-4FC0-AD20-C669034C5664")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemFegSourceModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemFegSourceModeClass : global::Rendario.XT.Instrument.gen.IControlItemFegSourceMode, global::Rendario.XT.Instrument.gen.ControlItemFegSourceMode, global::Rendario.XT.Instrument.gen.IControlItemFegSourceModeEvents_Event 
	{ 
		/// <summary>
		/// Nothing on the managed side checks enState against the enum's defined values, so a cast
		/// integer reaches the COM object as it is; an omitted CallType sends 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enFegSourceMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
