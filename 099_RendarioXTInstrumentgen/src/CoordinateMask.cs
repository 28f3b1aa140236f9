namespace Rendario.XT.Instrument.gen
{

	/// <summary>
	/// Each axis is a distinct bit, so masks combine with OR, for example x|rz = 33.
	/// </summary>
	public enum CoordinateMask 
	{
		
		axis_x = 1,
		
		axis_y = 2,
		
		axis_z = 4,
		
		axis_rx = 8,
		
		axis_ry = 16,
		
		axis_rz = 32,
	}
}
