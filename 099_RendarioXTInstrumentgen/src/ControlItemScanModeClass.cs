/*
 * Sets a target enScanMode and, through the common IControlItem interface, also reports name,
 * type, the controllable, changing and abortable flags, timing values and an event-rate limit.
 * Every member is an InternalCall extern forwarded to the COM object under the class GUID, so each
 * call reads or changes state held there. Events arrive through the interface named in
 * ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("B2C55821-7ACF-40D8-823B-593D2C16855E")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.IControlItemScanModeEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class ControlItemScanModeClass : global::Rendario.XT.Instrument.gen.IControlItemScanMode, global::Rendario.XT.Instrument.gen.ControlItemScanMode, global::Rendario.XT.Instrument.gen.IControlItemScanModeEvents_Event, Rendario.XT.Common.gen.IControlItem 
	{ 
		/// <summary>
		/// Omitting CallType sends enCallType value 0.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern   void SetTargetValue([In] global::Rendario.XT.Instrument.gen.enScanMode enState, [In] global::Rendario.XT.Common.gen.enCallType CallType = (global::Rendario.XT.Common.gen.enCallType)(0));
		
		/// <summary>
		/// The name comes back as a BSTR that the marshaller converts to a managed string.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern   string GetName();
		
		/// <summary>
		/// Through a reference typed as this class, GetType() binds to this method and returns an
		/// enControlItemType; reaching object.GetType() needs a cast to object first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   global::Rendario.XT.Common.gen.enControlItemType GetType();
		
		/// <summary>
		/// IsControllable, IsChanging and IsAbortable are plain methods here, each answered by the
		/// COM object at the time of the call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   bool IsControllable();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   bool IsChanging();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   bool IsAbortable();
		
		/// <summary>
		/// Unlike the write-only MaximumEventsPerSecond on CompleteFrameActionClass, this pair lets
		/// the event-rate limit be both read and set.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   int GetMaximumNumberOfEvents();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void SetMaximumNumberOfEvents([In] int NumberOfEventsPerSecond);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   double GetExpectedChangeTime();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   double GetTimeOutTime();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void Abort();
		    /// <summary>
		    /// Value reads the current enScanMode from the COM object on each access.
		    /// </summary>
		    public virtual extern global::Rendario.XT.Instrument.gen.enScanMode Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		}

}
