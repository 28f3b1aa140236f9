/*
 * Six doubles in sequential layout, 48 bytes: x, y, z, then rx, ry, rz, in the same order as the
 * CoordinateMask bits 1 to 32.
 */
namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
	[global::System.Runtime.InteropServices.GuidAttribute("BE32BC3F-FE59-481F-B78A-607EBEDA05CC")]
	public struct Coordinates 
	{
		
		public double x;
		
		public double y;
		
		public double z;
		
		public double rx;
		
		public double ry;
		
		public double rz;
	}

}
