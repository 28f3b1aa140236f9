/*
 * Simulates a beam stopper that starts Retracted. Insert and Retract each block the caller for two
 * seconds and then set State, without checking the current state and without raising any event.
 */
using System.Threading;
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class BeamStopper : OmpBaseOffline, IBeamStopper
    {
        public bool IsAvailable { get { return true; } }

        public BeamStopperState State { get; private set; } = BeamStopperState.Retracted;
        public void Insert()
        {
            ChangeState(BeamStopperState.Inserted);
        }

        public void Retract()
        {
            ChangeState(BeamStopperState.Retracted);
        }

        private void ChangeState(BeamStopperState newState)
        {
            Thread.Sleep(2000);
            State = newState;
        }
    }
}
