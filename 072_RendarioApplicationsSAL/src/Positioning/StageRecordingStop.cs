/*
 * Binds the stage-recording stop action, found by object name within the session, to
 * IStageRecordingStop, with no behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class StageRecordingStop : ObjectModelAction, IStageRecordingStop
  {
    #region Constructor

    public StageRecordingStop(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
    }
    #endregion
  }
}
