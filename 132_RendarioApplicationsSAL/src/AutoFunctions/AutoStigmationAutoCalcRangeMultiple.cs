/*
 * Exposes one auto-stigmation float parameter; the shared object-model float base does all the
 * work from the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.AutoFunctions
{
    internal class AutoStigmationAutoCalcRangeMultiple : ObjectModelParameterFloat, IAutoStigmationAutoCalcRangeMultiple
    {
        public AutoStigmationAutoCalcRangeMultiple(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
