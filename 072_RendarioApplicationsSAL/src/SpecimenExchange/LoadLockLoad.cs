/*
 * Wraps the object-model load action and pairs it with a hint created once at construction for the
 * object name plus ".StartableHint"; Hint returns that same instance on every call.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The device load lock load action.
    /// </summary>
    internal class LoadLockLoad : ObjectModelAction, ILoadLockLoad
    {
        private IHint hint;

        public LoadLockLoad(ISessionInformation sessionInfo, string objectName)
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
