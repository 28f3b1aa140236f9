/*
 * Internal contract for the owner of a patterning state model: starting and stopping state
 * tracking, cleanup after a run, and start, pause, resume and abort, where start can take an
 * explicit pattern list or none.
 */
namespace Rendario.Applications.SAL.Patterning
{
    internal interface IPatterningEngineStateModelOwner
    {
        void StopStateTracking();

        void CleanupAfterExecution();

        void StartStateTracking();

        void DoStartPatterning(IPatternList patternList, PatterningMode patterningMode);

        void DoStartPatterning(PatterningMode patterningMode);

        void DoPausePatterning();

        void DoResumePatterning();

        void DoAbortPatterning();
    }
}
