/*
 * Auto-startup status whose State property always reports ActionState.Available, independent of
 * any session.
 */
namespace Rendario.Applications.SAL.Beams
{
	using Rendario.Applications.SAL.Infrastructure;

	public class IonBeamSourceAutoStartup : IIonBeamSourceAutoStartup
	{
		public ActionState State
		{
			get { return ActionState.Available; }
		}
	}
}
