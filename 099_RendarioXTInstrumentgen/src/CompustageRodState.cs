/*
 * Three rod states numbered 0 to 2, where 0, the enum default, is the unloaded state.
 */
namespace Rendario.XT.Instrument.gen
{

	public enum CompustageRodState 
	{
		CompustageRodState_Unloaded = 0,
		CompustageRodState_InAirlock = 1,
		CompustageRodState_Loaded = 2,
	}
}
