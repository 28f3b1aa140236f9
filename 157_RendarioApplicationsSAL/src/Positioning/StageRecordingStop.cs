/*
 * Object-model action behind IStageRecordingStop; the constructor only forwards the session and
 * object name to the base.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageRecordingStop : ObjectModelAction, IStageRecordingStop
    {
        public StageRecordingStop( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
