/*
 * Defines two boolean control items, ion fast mill mode and focus stabilization enabled. Neither
 * adds anything to ObjectModelControlItemBoolean beyond binding it to its own interface.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
    {
        public IonFastMillMode(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }

    public class FocusStabilizationEnabled : ObjectModelControlItemBoolean, IFocusStabilizationEnabled
    {
        public FocusStabilizationEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }
    }
}
