/*
 * Simulates a user door hatch as a state machine. StartOpen and StartClose set an Opening or
 * Closing state and raise StateChanged. After 200 ms a thread-pool continuation sets Open or
 * Closed and raises the event again. The wait methods poll every 100 ms until the transitional
 * state ends. State starts at the enum's default value.
 */
namespace Rendario.Applications.Common.Omp.Offline
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Omp = Omp.Interface;

    internal class UserDoorHatch : OmpBaseOffline, Omp.IUserDoorHatch
    {
        private static readonly TimeSpan _updateInterval = TimeSpan.FromMilliseconds(200);

        public bool IsAvailable => true;

        public void StartOpen()
        {
            // Calls while already Open or Opening are logged and ignored, and calls during Closing
            // throw. Any other state, including the starting one, goes on to open.
            switch (State)
            {
                case Omp.UserDoorHatchState.Open:
                case Omp.UserDoorHatchState.Opening:

                    Log.Developer1.Information($"HatchDoor is already in {State}");

                    return;

                case Omp.UserDoorHatchState.Closing:
                    throw new InvalidOperationException($"Cannot open the HatchDoor during {State}");
            }

            State = Omp.UserDoorHatchState.Opening;
            StateChanged?.Invoke(this, new EventArgs<Omp.UserDoorHatchState>(State));

            // The final state is set by a continuation on a pool thread, so the second
            // StateChanged is raised on a different thread from the caller.
            Task.Run(
                    async () => await Task.Delay(_updateInterval)
                )
                .ContinueWith(_ =>
                    {
                        State = Omp.UserDoorHatchState.Open;
                        StateChanged?.Invoke(this, new EventArgs<Omp.UserDoorHatchState>(State));
                    }
                );
        }

        public void WaitForOpened()
        {
            // Returns at once if State is not Opening, for example when StartOpen was never called
            // or was ignored.
            while (State == Omp.UserDoorHatchState.Opening)
                Thread.Sleep(100);
        }

        public void StartClose()
        {
            // This mirrors StartOpen: calls during Opening throw, and calls while already Closed
            // or Closing are logged and ignored.
            switch (State)
            {
                case Omp.UserDoorHatchState.Opening:
                    throw new InvalidOperationException($"Cannot close the HatchDoor during {State}");

                case Omp.UserDoorHatchState.Closed:
                case Omp.UserDoorHatchState.Closing:

                    Log.Developer1.Information($"HatchDoor is already in {State}");

                    return;
            }

            State = Omp.UserDoorHatchState.Closing;
            StateChanged?.Invoke(this, new EventArgs<Omp.UserDoorHatchState>(State));

            Task.Run(
                    async () => await Task.Delay(_updateInterval)
                )
                .ContinueWith(_ =>
                    {
                        State = Omp.UserDoorHatchState.Closed;
                        StateChanged?.Invoke(this, new EventArgs<Omp.UserDoorHatchState>(State));
                    }
                );
        }

        public void WaitForClosed()
        {
            // Returns at once unless State is Closing. Otherwise it polls every 100 ms until the
            // continuation sets Closed about 200 ms later.
            while (State == Omp.UserDoorHatchState.Closing)
                Thread.Sleep(100);
        }

        public Omp.UserDoorHatchState State { get; private set; }

        public bool IsControlAllowed => true;

        public event EventHandler<EventArgs<Omp.UserDoorHatchState>> StateChanged = delegate { };

        public event EventHandler<EventArgs<bool>> IsControlAllowedChanged = delegate { };
    }
}
