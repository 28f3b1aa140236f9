/*
 * Exposes a boolean object model control item named by objectName, with its behavior inherited
 * from ObjectModelControlItemBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
    public class FocusStabilizationEnabled : ObjectModelControlItemBoolean, IFocusStabilizationEnabled
    {
        public FocusStabilizationEnabled(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
