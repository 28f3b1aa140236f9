/*
 * Forwards three InternalCall externs to the COM object created under the class GUID. One reads a
 * LinkingZtoWorkingDistanceState, one takes no arguments, and one takes a caller-supplied
 * IMoveStrategy. Events arrive through the interface named in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("1848FB62-6288-4AA2-8ABB-36B5AAB296DA")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.ICompustageNavigationEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class CompustageNavigationClass : global::Rendario.XT.Instrument.gen.ICompustageNavigation, global::Rendario.XT.Instrument.gen.CompustageNavigation, global::Rendario.XT.Instrument.gen.ICompustageNavigationEvents_Event 
	{ 
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   global::Rendario.XT.Instrument.gen.LinkingZtoWorkingDistanceState GetLinkingState();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void LinkZToWorkingDistance();
		
		/// <summary>
		/// The strategy is marshalled as a COM interface pointer, so a managed object passed here
		/// reaches the COM object through a COM-callable wrapper.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void CompucentricFlip([In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Rendario.XT.Instrument.gen.IMoveStrategy strategy);
		}
}
