/*
 * Wraps a COM coclass with one InternalCall method that sets a target enFegForcedStartType on the
 * COM object created under the class GUID. Events reach .NET through the interface in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("6B2D27DD-7FCE-4B2D-B71F-2F12917C008A")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemFegForcedStartTypeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemFegForcedStartTypeClass : global::Rendario.XT.Instrument.gen.IControlItemFegForcedStartType, global::Rendario.XT.Instrument.gen.ControlItemFegForcedStartType, global::Rendario.XT.Instrument.gen.IControlItemFegForcedStartTypeEvents_Event 
	{ 
		/// <summary>
		/// With CallType omitted, enCallType value 0 is used; dispatch id 1 must match the COM
		/// object's id for late-bound calls.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enFegForcedStartType enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
