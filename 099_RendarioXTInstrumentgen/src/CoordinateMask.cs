/*
 * Gives one bit per axis, from axis_x (1) to axis_rz (32), with many aliases sharing those bits;
 * XYZ is 1 | 2 | 4 = 7. Because aliases share values, converting a value to its name may return
 * any of the aliases.
 */
namespace Rendario.XT.Instrument.gen
{

	public enum CoordinateMask 
	{
		
		axis_x = 1,
		
		axis_y = 2,
		
		axis_z = 4,
		
		axis_rx = 8,
		
		axis_ry = 16,
		
		axis_rz = 32,
		None = 0,
		X = axis_x,
		Y = axis_y,
		Z = axis_z,
		RX = axis_rx,
		RY = axis_ry,
		R = axis_rz,
		T = axis_rx,
		B = axis_ry,
		Rx = axis_rx,
		Ry = axis_ry,
		Rz = axis_rz,
		Coordinate1 = axis_x,
		Coordinate2 = axis_y,
		Coordinate3 = axis_z,
		Coordinate4 = axis_rx,
		Coordinate5 = axis_ry,
		XYZ = axis_x | axis_y | axis_z,
	}
}
