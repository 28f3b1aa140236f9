/*
 * Wraps a COM coclass with one InternalCall method that sets a target enGenericMode on the COM
 * object under the class GUID. Events arrive through the interface in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("D5B0A547-DB74-4936-B57D-FD0AD28C8FBD")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemGenericModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemGenericModeClass : global::Rendario.XT.Instrument.gen.IControlItemGenericMode, global::Rendario.XT.Instrument.gen.ControlItemGenericMode, global::Rendario.XT.Instrument.gen.IControlItemGenericModeEvents_Event 
	{ 
		/// <summary>
		/// A call that gives only enState sends enCallType value 0 as its call type, at dispatch id
		/// 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enGenericMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
