/*
 * Exposes an object-model action for chamber operations, plus a hint object that SalLogger.Create
 * builds under the action's name with ".StartableHint" appended.
 */
using Rendario.Applications.SAL.Infrastructure;

using IAction = Rendario.Applications.SAL.IAction;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class CanPerformChamberActions : ObjectModelAction, ICanPerformChamberActions
	{
		private IHint hint;

		public CanPerformChamberActions(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
			hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
		}

		public IHint Hint => this.hint;
	}
}
