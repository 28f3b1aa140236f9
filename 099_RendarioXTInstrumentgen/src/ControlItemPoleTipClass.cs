/*
 * Wraps a COM coclass with one InternalCall method that sets a target enPoleTip on the COM object
 * under the class GUID. Events reach .NET via the interface in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("8E96813D-4EDC-4111-8D01-2FF177CDAB0F")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemPoleTipEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemPoleTipClass : global::Rendario.XT.Instrument.gen.IControlItemPoleTip, global::Rendario.XT.Instrument.gen.ControlItemPoleTip, global::Rendario.XT.Instrument.gen.IControlItemPoleTipEvents_Event 
	{ 
		/// <summary>
		/// CallType defaults to enCallType value 0, so a single-argument call is complete; dispatch
		/// id 1 must match the COM side.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enPoleTip enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
