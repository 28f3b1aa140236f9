/*
 * An object-model action exposed as IVent; the constructor only forwards session and name to
 * ObjectModelAction.
 */
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class Vent : ObjectModelAction, IVent
    {
        public Vent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
