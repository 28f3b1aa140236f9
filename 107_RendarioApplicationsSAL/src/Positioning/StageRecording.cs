/*
 * Reports stage recording as unavailable through IsAvailable, and both trace calls throw
 * NotSupportedException. Callers should check IsAvailable before starting or stopping a trace.
 */
namespace Rendario.Applications.SAL.Positioning
{
    using System;
    
    public class StageRecording : IStageRecording
    {
        public bool IsAvailable { get { return false; } }

        public void StageRecordingStartTrace(string traceDefinition)
        {
            throw new NotSupportedException("Stage recording start trace is not supported on this tool");
        }

        public void StageRecordingStopTrace()
        {
            throw new NotSupportedException("Stage recording stop trace is not supported on this tool");
        }
    }
}
