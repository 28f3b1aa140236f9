/*
 * Exposes the run-sample-select operation as an object-model action, adding nothing to
 * ObjectModelAction.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
	internal class RunSampleSelectActions : ObjectModelAction, IRunSampleSelectActions
	{

		public RunSampleSelectActions(ISessionInformation sessionInfo, string objectName)
			: base(sessionInfo, objectName)
		{
		}
	}
}
