/*
 * Stage recording that is never available: IsAvailable is always false, the session argument is
 * ignored, and both trace calls throw NotSupportedException whatever the trace definition.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;

namespace Rendario.Applications.SAL.Positioning
{
    public class StageRecording : IStageRecording
    {
        public StageRecording( ISessionInformation sessionInfo )
        {

        }

        public bool IsAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Callers should test IsAvailable first, because starting or stopping a trace never
        /// succeeds here.
        /// </summary>
        public void StageRecordingStartTrace( string traceDefinition )
        {
            throw new System.NotSupportedException( "Stage recording start trace is not supported on this tool" );
        }

        public void StageRecordingStopTrace()
        {
            throw new System.NotSupportedException( "Stage recording stop trace is not supported on this tool" );
        }
    }
}
