/*
 * Boolean control item for focus stabilization that adds no behaviour to the base and takes no
 * initial value or limits.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class FocusStabilizationEnabled : ObjectModelControlItemBoolean, IFocusStabilizationEnabled
    {

        #region class functions

        public FocusStabilizationEnabled(
            ISessionInformation sessionInfo,
            string objectName)
            : base(sessionInfo, objectName)
        {
        }

        #endregion
    }
}
