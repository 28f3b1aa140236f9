/*
 * Binds the stage-recording start action, found by object name within the session, to
 * IStageRecordingStart, with no behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class StageRecordingStart : ObjectModelAction, IStageRecordingStart
  {
    #region Constructor

    public StageRecordingStart(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
    {
    }
    #endregion

  }
}
