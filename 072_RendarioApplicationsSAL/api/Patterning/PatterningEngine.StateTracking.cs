// Part of the patterning engine that no part holds: its state tracking, which the engine and its state
// model start before a run and stop when the run has ended. While tracking, the server engine's state and
// progress events reach the handlers that feed the state model and the engine's own events.
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine
    {
        private readonly object stateTrackingLock = new object();

        private bool isTrackingState;

        public void StartStateTracking()
        {
            lock (this.stateTrackingLock)
            {
                if (this.isTrackingState)
                {
                    return;
                }

                this.serverPatternEngine.OnStateChanged += this.PatternEngineStateChanged;
                this.serverPatternEngine.OnProgressChanged += this.PatternEngineProgressChanged;
                this.isTrackingState = true;
            }
        }

        public void StopStateTracking()
        {
            lock (this.stateTrackingLock)
            {
                if (!this.isTrackingState)
                {
                    return;
                }

                this.serverPatternEngine.OnStateChanged -= this.PatternEngineStateChanged;
                this.serverPatternEngine.OnProgressChanged -= this.PatternEngineProgressChanged;
                this.isTrackingState = false;
            }
        }
    }
}
