/*
 * Placeholder for stage recording. It ignores its session and reports itself unavailable, and both
 * trace commands throw NotSupportedException, so callers must check IsAvailable before starting or
 * stopping a trace.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
  /// <summary>
  /// Defining the interface IStageRecording it is not available on XT microscopes.
  /// </summary>
  public class StageRecording : IStageRecording
  {
    #region Constructor

    public StageRecording(ISessionInformation sessionInfo)
    {
    }
    #endregion
    #region IStageRecording Members

    public bool IsAvailable
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// traceDefinition is never read; the call fails whatever is passed.
    /// </summary>
    public void StageRecordingStartTrace(string traceDefinition)
    {
      throw new NotSupportedException("Stage recording start trace is not supported on this tool");
    }

    public void StageRecordingStopTrace()
    {
      throw new NotSupportedException("Stage recording stop trace is not supported on this tool");
    }
    #endregion
  }
}
