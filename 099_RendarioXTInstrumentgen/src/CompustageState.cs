/*
 * Four stage states numbered 0 to 3, so a default-initialized value is the uninitialized state.
 */
namespace Rendario.XT.Instrument.gen
{

	public enum CompustageState 
	{
		CompustageState_Uninitialized = 0,
		CompustageState_Ready = 1,
		CompustageState_Moving = 2,
		CompustageState_Error = 3,
	}
}
