/*
 * Placeholder stage object: reading ActiveStageState always throws NotSupportedException, and
 * IsAvailable always returns false, whatever session or name it was built with.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    internal class ActiveStage : ObjectModelObject
    {
        public ActiveStage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public StageType ActiveStageState
        {
            get { throw new System.NotSupportedException(); }
        }

        public bool IsAvailable
        {
            get { return false; }
        }
    }
}
