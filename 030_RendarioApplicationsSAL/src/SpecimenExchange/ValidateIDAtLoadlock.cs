/*
 * Object-model action for validating a holder ID at the load lock, which carries its own hint
 * child.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class ValidateIDAtLoadlock : ObjectModelAction, IValidateIDAtLoadlock
    {
        IHint hint;
        public ValidateIDAtLoadlock(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            // The hint binds to this action's name plus ".ValidIDAtLoadLockHint" and is created
            // once here.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".ValidIDAtLoadLockHint");
        }
        public IHint Hint
        {
            get
            {
                return hint;
            }
        }

    }
}
