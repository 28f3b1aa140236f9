namespace IomOpticsRCW
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Aberration Free Image Beam Shift
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("FAF8761B-6B0D-4F96-9F40-DCA56EE229EB")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	public interface IAberrationFreeImageBeamShift3
	{
		
		/// <summary>
		/// Enable this component.
		/// </summary>
		void Enable();
		
		/// <summary>
		/// Disable this component.
		/// </summary>
		void Disable();
		
		/// <summary>
		/// Whether this component has been enabled.
		/// </summary>
		[DispId(1610678274)]
		bool IsEnabled
		{
			// Read-only here; the state changes only through Enable and Disable. The interface is
			// IUnknown-based, so member order must match the COM vtable, and reordering or
			// inserting members breaks the binding.
			get;
		}
		
		/// <summary>
		/// Check if Beam is aligned for mode.
		/// </summary>
		[DispId(1610678275)]
		[IndexerName("IsAligned")]
		[System.Runtime.InteropServices.ComAliasName("IomOpticsRCW.enAfisAlignmentStatus")]
		enAfisAlignmentStatus this[[In()] [System.Runtime.InteropServices.ComAliasName("IomOpticsRCW.enProbeMode")] enProbeMode mode]
		{
			// Exposed to COM as the parameterized property IsAligned, one status per probe mode.
			// It returns an alignment status value rather than a bool.
			[return: System.Runtime.InteropServices.ComAliasName("IomOpticsRCW.enAfisAlignmentStatus")]
			get;
		}
	}
}
