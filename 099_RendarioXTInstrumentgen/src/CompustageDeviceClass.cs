/*
 * Gives managed code a COM stage device whose members are all InternalCall externs forwarded to
 * the COM object created under the class GUID. Axis calls exchange CoordinateMask values with one
 * bit per axis, so a mask read from one call can be tested, combined or passed to another. The
 * remaining calls take no arguments, and events come from the COM object through the interface
 * named in ComSourceInterfaces.
 */
using System.Runtime.InteropServices;

namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.GuidAttribute("CF297083-065F-445C-B408-45895CE11609")]
	[global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Rendario.XT.Instrument.gen.ICompustageDeviceEvents\0\0")]
	[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

	public class CompustageDeviceClass : global::Rendario.XT.Instrument.gen.ICompustageDevice, global::Rendario.XT.Instrument.gen.CompustageDevice, global::Rendario.XT.Instrument.gen.ICompustageDeviceEvents_Event 
	{ 
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void Stop();
		
		/// <summary>
		/// GetHomedAxes and GetHomeableAxes each return a mask, and (mask &amp; CoordinateMask.Z)
		/// != 0 tests a single axis. HomeAxes takes the same layout, so X | Y (value 3) passes two
		/// axes in one call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   global::Rendario.XT.Instrument.gen.CoordinateMask GetHomedAxes();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   global::Rendario.XT.Instrument.gen.CoordinateMask GetHomeableAxes();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void HomeAxes([In] global::Rendario.XT.Instrument.gen.CoordinateMask mask);
		
		/// <summary>
		/// GetLockedAxes and SetLockedAxes use the same bit layout, so a mask read from one can be
		/// passed to the other unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   global::Rendario.XT.Instrument.gen.CoordinateMask GetLockedAxes();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void SetLockedAxes([In] global::Rendario.XT.Instrument.gen.CoordinateMask lockedAxes);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void PrepareForUnload();
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern   void PrepareForLoad();
		}

}
