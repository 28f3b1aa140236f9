/*
 * Wraps a COM coclass through which a target enDetectorMode is set. Its single extern forwards by
 * InternalCall to the COM object created under the class GUID, and events arrive through the
 * interface named in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("1EC9678D-6710-4FED-B60C-F62A44B61817")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemDetectorModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemDetectorModeClass : global::Rendario.XT.Instrument.gen.IControlItemDetectorMode, global::Rendario.XT.Instrument.gen.ControlItemDetectorMode, global::Rendario.XT.Instrument.gen.IControlItemDetectorModeEvents_Event 
	{ 
		/// <summary>
		/// If CallType is omitted, enum value 0 is passed; dispatch id 1 is the id late-bound
		/// callers use.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enDetectorMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		}
}
