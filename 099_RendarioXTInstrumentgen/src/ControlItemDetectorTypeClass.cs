/*
 * Wraps a COM coclass that accepts a target enDetectorType through one InternalCall method
 * forwarded to the COM object under the class GUID. Events are delivered through the interface in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("4974392C-C739-4256-8772-299F706C67B0")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemDetectorTypeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemDetectorTypeClass : global::Rendario.XT.Instrument.gen.IControlItemDetectorType, global::Rendario.XT.Instrument.gen.ControlItemDetectorType, global::Rendario.XT.Instrument.gen.IControlItemDetectorTypeEvents_Event 
	{ 
		/// <summary>
		/// CallType is optional and defaults to enCallType value 0, so a one-argument call still
		/// sends a call type to the COM object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enDetectorType enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
