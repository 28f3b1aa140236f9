/*
 * Wraps a valve open action that owns a hint object. The hint is created once in the constructor
 * under the action's name plus .OpenHint and returned read-only.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Valve open action with its hint.
    /// </summary>
    internal class ValveOpen : ObjectModelAction, IValveOpen
    {
        private IHint hint;

        public ValveOpen(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".OpenHint");
        }

        public IHint Hint
        {
            get { return hint; }
        }
    }
}
