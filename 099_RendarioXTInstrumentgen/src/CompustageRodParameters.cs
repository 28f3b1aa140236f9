/*
 * Five doubles in sequential layout with 8-byte packing, 40 bytes in all, so the field order must
 * match the native struct.
 */
namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
	public struct CompustageRodParameters
	{
		
		public double RYHomeOffset;
		
		public double RYScaleFactor;
		
		public double RYMappedXOffset;
		
		public double RYMappedZOffset;
		
		public double RYLoadbaseOffset;
	}

}
