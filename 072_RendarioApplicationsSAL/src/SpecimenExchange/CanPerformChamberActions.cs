/*
 * Wraps an object-model action and, at construction, creates a companion hint bound to the object
 * name with ".StartableHint" appended, which Hint returns read-only.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class CanPerformChamberActions : ObjectModelAction, ICanPerformChamberActions
    {
        private IHint hint;

        public CanPerformChamberActions(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
        }

        public IHint Hint
        {
            get { return this.hint; }
        }


    }
}
