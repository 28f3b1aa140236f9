/*
 * Holds a source position with its coordinate system and view, then the target coordinate system
 * and view, in sequential layout with 8-byte packing, so the field order must match the native
 * struct.
 */
namespace Rendario.XT.Instrument.gen
{

	[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
	public struct ConvertPositionParameters
	{
		
		public global::Rendario.XT.Instrument.gen.Coordinates fromPosition;
		
		public global::Rendario.XT.Instrument.gen.CoordinateSystemType fromCoordinates;
		
		public global::Rendario.XT.Instrument.gen.NavigationViewType fromView;
		
		public global::Rendario.XT.Instrument.gen.CoordinateSystemType toCoordinates;
		
		public global::Rendario.XT.Instrument.gen.NavigationViewType toView;
		}
}
