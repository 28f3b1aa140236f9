/*
 * Wraps the load lock's Load object-model action and attaches a hint child, named after the action
 * with ".StartableHint" appended, which Hint returns.
 */
using Rendario.Applications.SAL.Infrastructure;

using IAction = Rendario.Applications.SAL.IAction;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class LoadLockLoad : ObjectModelAction, ILoadLockLoad
	{
		private IHint hint;

		public LoadLockLoad(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
		}

		public IHint Hint => this.hint;
	}
}
