/*
 * Sequential layout with 8-byte packing: the 48-byte gridPosition, a 4-byte CoordinateSystemType
 * at offset 48, 4 bytes of padding, then finalRotation at 56 and finalTilt at 64, 72 bytes in all.
 */
namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
	[global::System.Runtime.InteropServices.GuidAttribute("86DF3CB4-A13B-4DD3-82EB-F7CC494B79F9")]
	public struct ConvertGridPositionParameters 
	{
		
		public global::Rendario.XT.Instrument.gen.Coordinates gridPosition;
		
		public global::Rendario.XT.Instrument.gen.CoordinateSystemType gridPositionCoordinateSystem;
		
		public double finalRotation;
		
		public double finalTilt;
	}
}
