/*
 * Wraps a COM coclass that sets a target enSemOpticalMode and reads the current mode, whether it
 * is controllable, the available modes, and whether a given mode is allowed. Every member forwards
 * by InternalCall to the COM object under the class GUID, and events arrive through the interface
 * in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("45756960-7BD0-47BB-9A5E-A80DD6115E66")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemSemOpticalModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemSemOpticalModeClass : global::Rendario.XT.Instrument.gen.IControlItemSemOpticalMode, global::Rendario.XT.Instrument.gen.ControlItemSemOpticalMode, global::Rendario.XT.Instrument.gen.IControlItemSemOpticalModeEvents_Event 
	{ 
		/// <summary>
		/// An omitted CallType is sent as enum value 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enSemOpticalMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		    /// <summary>
		    /// Value and IsControllable are fetched from the COM object on every read.
		    /// </summary>
		    public virtual extern enSemOpticalMode Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		    public virtual extern bool IsControllable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		    /// <summary>
		    /// AvailableStates returns the whole set of states as one array.
		    /// </summary>
		    public virtual extern enSemOpticalMode[] AvailableStates { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		    /// <summary>
		    /// get_IsStateAllowed is an ordinary method despite its accessor-style name; it answers
		    /// for the single state passed in.
		    /// </summary>
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		    public virtual extern bool get_IsStateAllowed(enSemOpticalMode State);
		}
}
