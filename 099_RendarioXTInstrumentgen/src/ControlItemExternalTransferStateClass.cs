/*
 * Wraps a COM coclass that sets and reads an enLoadlockExternalExchange value. Both members
 * forward by InternalCall to the COM object under the class GUID, and events come through the
 * interface in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("7BEE94D2-9656-426E-BE2B-08E5B3080842")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemExternalTransferStateEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemExternalTransferStateClass : global::Rendario.XT.Instrument.gen.IControlItemExternalTransferState, global::Rendario.XT.Instrument.gen.ControlItemExternalTransferState, global::Rendario.XT.Instrument.gen.IControlItemExternalTransferStateEvents_Event 
	{ 
		/// <summary>
		/// Leaving out CallType sends enum value 0, at dispatch id 1.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enLoadlockExternalExchange State, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
			/// <summary>
			/// Value is read from the COM object on every access, and nothing here ties it to the
			/// last argument passed to SetTargetValue.
			/// </summary>
			public virtual extern enLoadlockExternalExchange Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		}
}
