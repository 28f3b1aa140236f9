/*
 * Wraps an object-model action for chamber operations and adds a hint object, created under the
 * action's name plus ".StartableHint", which Hint returns.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>SAL specific implementation of ProcessAction ICanPerformChamberActions</summary>
    internal class CanPerformChamberActions : ObjectModelAction, ICanPerformChamberActions
    {
        IHint hint;

        public CanPerformChamberActions(ISessionInformation sessionInfo, string objectName)
                 : base(sessionInfo, objectName)
        {
            // The hint is built once here and is not reassigned anywhere in this class.
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
        }

        /// <summary>Gets the <see cref="IHint"/>.</summary>
        public IHint Hint => hint;
    }
}
