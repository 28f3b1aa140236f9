/*
 * Binds the shutter's automatic-mode flag to the boolean control-item base. Both constructors only
 * pass their arguments on: one takes session information and the other takes an existing object
 * model object.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
    internal class ShutterIsAutomaticModeOn :ObjectModelControlItemBoolean, IShutterIsAutomaticModeOn
    {
        public ShutterIsAutomaticModeOn(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public ShutterIsAutomaticModeOn(object objectModelObject, string objectName)
            : base(objectModelObject, objectName)
        {
        }
    }
}
