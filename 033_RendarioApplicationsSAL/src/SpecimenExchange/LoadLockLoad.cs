/*
 * Wraps the load lock's load action from the object model and pairs it with a hint created under
 * the action name plus ".StartableHint".
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>SAL specific implementation of ProcessAction ILoadLockLoad</summary>
    internal class LoadLockLoad : ObjectModelAction, ILoadLockLoad
    {
        IHint hint;

        public LoadLockLoad(ISessionInformation sessionInfo, string objectName)
                 : base(sessionInfo, objectName)
        {
            // The exchange device passes its own name plus ".Load", so the hint resolves to that
            // name followed by ".StartableHint".
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".StartableHint");
        }

        /// <summary>Gets the <see cref="IHint"/>.</summary>
        public IHint Hint => hint;

    }
}
