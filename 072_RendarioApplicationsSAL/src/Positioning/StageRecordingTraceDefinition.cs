/*
 * Exposes the stage-recording trace definition as a string object-model parameter, found by object
 * name, with no logic of its own.
 */
using Rendario.Applications.SAL.Infrastructure;


namespace Rendario.Applications.SAL.Positioning
{
  internal class StageRecordingTraceDefinition : ObjectModelParameterString, IStageRecordingTraceDefinition
  {
    public StageRecordingTraceDefinition(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
    }
  }
}
