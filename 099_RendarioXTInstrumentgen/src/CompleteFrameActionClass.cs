/*
 * Lets managed code start an action, either plainly or with a frame count, cancel or abort it, and
 * read its status. No member has a managed body: each extern marked InternalCall is carried by the
 * runtime to the COM object created under the class GUID. There are two call surfaces, the class's
 * own public methods tagged with dispatch ids and explicit IAction members reachable only through
 * an IAction reference. Nothing is stored on the managed side, so every property read asks the COM
 * object again, and events reach .NET handlers through the interface named in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	/// <summary>
	/// ComImport makes new CompleteFrameActionClass() create the COM object registered under this
	/// GUID. The ComSourceInterfaces string is a null-separated list of event interface names
	/// closed by a double null. ClassInterfaceType.None means COM clients see only the listed
	/// interfaces, not a generated class interface.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("B9AD0D0A-BDC5-4EC0-8AC5-F4CED711C3E0")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Common.gen.IActionEvents, Rendario.XT.Common.gen, Version=37.0.0.25368, Culture=neutral, PublicKeyToken=null\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class CompleteFrameActionClass : global::Rendario.XT.Instrument.gen.ICompleteFrameAction, global::Rendario.XT.Instrument.gen.CompleteFrameAction, global::Rendario.XT.Instrument.gen.IActionEvents_Event, Rendario.XT.Common.gen.IAction 
	{ 
		/// <summary>
		/// Late-bound IDispatch callers find Start, Abort, Cancel and StartEx by dispatch ids 1, 5,
		/// 6 and 20, so these ids must keep matching the COM object's.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void Start([In] global::Rendario.XT.Common.gen.enCallType CallType);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern   void Abort();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual extern   void Cancel();
		
		/// <summary>
		/// Nothing on the managed side checks FrameCount, so zero or negative counts reach the COM
		/// object unchanged; the extra count is the only difference from Start's signature.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(20)]
		public virtual extern   void StartEx([In] int FrameCount, [In] global::Rendario.XT.Common.gen.enCallType CallType);
		
		/// <summary>
		/// This explicit IAction member is reachable only through an IAction reference and is
		/// routed through that interface of the COM object, separately from the public Start above.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern   void global::Rendario.XT.Common.gen.IAction.Start       ([In] global::Rendario.XT.Common.gen.enCallType CallType);
		
		/// <summary>
		/// IsStartable, IsCancellable and IsAbortable have only getters, and because nothing is
		/// cached here, each read returns what the COM object reports at that moment.
		/// </summary>
		extern bool global::Rendario.XT.Common.gen.IAction.IsStartable 
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern bool global::Rendario.XT.Common.gen.IAction.IsCancellable 
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern bool global::Rendario.XT.Common.gen.IAction.IsAbortable 
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern   void global::Rendario.XT.Common.gen.IAction.Abort      ();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern   void global::Rendario.XT.Common.gen.IAction.Cancel     ();
		
		extern string global::Rendario.XT.Common.gen.IAction.Name  
		{ 
			// The interop marshaller turns the BSTR returned by the COM object into a managed
			// string.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			}
		
		extern global::Rendario.XT.Common.gen.enActionState global::Rendario.XT.Common.gen.IAction.State  
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern global::Rendario.XT.Common.gen.Conditions global::Rendario.XT.Common.gen.IAction.Conditions  
		{ 
			// Conditions and Parameters come back as COM interface pointers, so each read yields
			// an object that wraps a COM interface rather than a plain managed value.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;
			}
		
		extern global::Rendario.XT.Common.gen.Parameters global::Rendario.XT.Common.gen.IAction.Parameters  
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
			}
		
		extern double global::Rendario.XT.Common.gen.IAction.TimeOutTime  
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern double global::Rendario.XT.Common.gen.IAction.ExpectedExecutionTime  
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern int global::Rendario.XT.Common.gen.IAction.Progress  
		{ 
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			}
		
		extern int global::Rendario.XT.Common.gen.IAction.MaximumEventsPerSecond  
		{ 
			// MaximumEventsPerSecond has a setter and no getter, so code that needs the current
			// limit must keep its own copy of what it set.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: In]
			set;
			}
		}

}
