namespace IomOpticsRCW
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Estimated and nominal magnification of a mode.
	/// </summary>
	[Guid("02E7C83E-16C8-4A39-A272-D62F3DBBB9F8")]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=8)]
	public struct EstimatedMagnification
	{
		/// <summary>
		/// Estimated magnification.
		/// Calculated using the estimated pixelsize in image space with respect to the knife edge length in object space.
		/// </summary>
		public double estimated;
		
		/// <summary>
		/// Nominal magnification of the mode.
		/// </summary>
		public double nominal;
		
		/// <summary>
		/// Position of the knife edge in object space.
		/// </summary>
		public IomOpticsRCW.Location xoLocation;
	}
}
