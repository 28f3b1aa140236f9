/*
 * Wraps a valve close action that owns a hint object. The hint is created once in the constructor
 * under the action's name plus .CloseHint and returned read-only.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Valve close action with its hint.
    /// </summary>
    internal class ValveClose : ObjectModelAction, IValveClose
    {
        private IHint hint;

        public ValveClose(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            hint = SalLogger.Create<Hint, IHint>(sessionInfo, objectName + ".CloseHint");
        }

        public IHint Hint
        {
            get { return hint; }
        }
    }
}
