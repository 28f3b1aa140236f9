/*
 * Stands in for a stage object that is never present: IsAvailable always reports false and reading
 * ActiveStageState always throws NotSupportedException, so callers must check availability first.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    using Rendario.Applications.SAL.Infrastructure;

    internal class ActiveStage : ObjectModelObject
    {
        public ActiveStage(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public StageType ActiveStageState
        {
            get 
            {
                throw new System.NotSupportedException();
            }
        }

        public bool IsAvailable
        {
            get { return false; }
        }
    }
}
