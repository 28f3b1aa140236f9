/*
 * Wraps a COM coclass that sets a target enTransferObjectPresence and reads back the current
 * value, the target value and whether the item can be controlled. All four members forward by
 * InternalCall to the COM object under the class GUID, and events arrive through the interface in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("812158D0-EF5E-49D6-87E7-29575D448E13")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemHolderPresenceStateEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemHolderPresenceStateClass : global::Rendario.XT.Instrument.gen.IControlItemHolderPresenceState, global::Rendario.XT.Instrument.gen.ControlItemHolderPresenceState, global::Rendario.XT.Instrument.gen.IControlItemHolderPresenceStateEvents_Event 
	{ 
		/// <summary>
		/// Omitting CallType sends enum value 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enTransferObjectPresence State, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
			/// <summary>
			/// Value and TargetValue are separate reads from the COM object, each made on every
			/// access, so two reads may reflect different moments.
			/// </summary>
			public virtual extern enTransferObjectPresence Value { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
			public virtual extern enTransferObjectPresence TargetValue { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
			/// <summary>
			/// IsControllable is also fetched on each read and reports whatever the COM object
			/// returns at that time.
			/// </summary>
			public virtual extern bool IsControllable { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		}
}
