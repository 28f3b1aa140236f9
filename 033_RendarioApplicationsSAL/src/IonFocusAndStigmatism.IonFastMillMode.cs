/*
 * Exposes a boolean control item named by objectName, using the behavior of
 * ObjectModelControlItemBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL
{
    public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
    {
        public IonFastMillMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
