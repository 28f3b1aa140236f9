/*
 * A boolean control item for the shutter's automatic mode. It can be built from a session and
 * object name, or from an existing object-model object and name.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ShutterIsAutomaticModeOn : ObjectModelControlItemBoolean, IShutterIsAutomaticModeOn
    {
        public ShutterIsAutomaticModeOn(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
        {
        }

        public ShutterIsAutomaticModeOn(object objectModelObject, string objectName) : base(objectModelObject, objectName)
        {
        }
    }
}
