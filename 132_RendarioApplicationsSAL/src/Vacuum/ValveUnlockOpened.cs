/*
 * An object-model action exposed as IValveUnlockOpened. Its override makes IsAvailable report
 * false, and its ValveLockClient property returns null.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class ValveUnlockOpened : ObjectModelAction, IValveUnlockOpened
    {
        public ValveUnlockOpened(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public IValveLockClient ValveLockClient
        {
            get { return null; }
        }

        public override bool IsAvailable
        {
            get { return false; }
        }
    }
}
