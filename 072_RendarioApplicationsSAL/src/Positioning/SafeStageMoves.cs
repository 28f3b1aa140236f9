/*
 * Two boolean object-model parameters, for safe stage moves and for the stage touch-alarm flag,
 * each bound by object name; neither adds behaviour of its own.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  internal class SafeStageMoves : ObjectModelParameterBoolean, ISafeStageMoves
  {
    public SafeStageMoves(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }

  internal class StageIsInTouchAlarm : ObjectModelParameterBoolean, IStageIsInTouchAlarm
  {
    public StageIsInTouchAlarm(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
  }
}
