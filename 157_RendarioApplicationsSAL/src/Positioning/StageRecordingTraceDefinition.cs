/*
 * String object-model parameter behind IStageRecordingTraceDefinition; all behaviour is inherited,
 * and the constructor only forwards the session and object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
    internal class StageRecordingTraceDefinition : ObjectModelParameterString, IStageRecordingTraceDefinition
    {
        public StageRecordingTraceDefinition( ISessionInformation sessionInfo, string objectName )
            : base( sessionInfo, objectName )
        {

        }
    }
}
