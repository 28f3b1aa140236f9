/*
 * Binds the named object-model boolean control item to the ion fast mill mode interface,
 * inheriting all behaviour.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    public class IonFastMillMode : ObjectModelControlItemBoolean, IIonFastMillMode
    {
        public IonFastMillMode(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
