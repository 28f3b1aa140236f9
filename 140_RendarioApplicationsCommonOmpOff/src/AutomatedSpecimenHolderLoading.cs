/*
 * Simulates automated specimen holder loading. BeginInsert and BeginRetract set an in-between
 * state, raise StateChanged and return. A task then finishes the move about 200 ms later by
 * setting the end state and raising StateChanged again from a thread-pool thread. WaitForInsert
 * and WaitForRetract poll State to block until that happens.
 */
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Threading.Tasks;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class AutomatedSpecimenHolderLoading : SpecimenHolderLoading, IAutomatedSpecimenHolderLoading
    {
        private static readonly TimeSpan _updateInterval = TimeSpan.FromMilliseconds(200); //Delay before a simulated move completes.
        /// <summary>
        /// Starting with an empty delegate means the event can be raised without any subscriber.
        /// </summary>
        public event EventHandler<EventArgs<AutomatedSpecimenHolderLoadingState>> StateChanged = delegate { };
        public AutomatedSpecimenHolderLoading()
        {
            ClamshellDoor = new UserDoorHatch();
            PresenceDetection = new SpecimenHolderPresenceDetection();
            SpecimenHolderId = new SpecimenHolderId();
        }
        #region ISpecimenHolderLoading

        /// <summary>
        /// Inserts the specimen holder.
        /// </summary>
        public void BeginInsert()
        {
            // Insert is refused while retracting. A holder that is already inserted or inserting
            // is logged and ignored, so a repeated call starts no second move.
            if(State == AutomatedSpecimenHolderLoadingState.Retracting)
                throw new InvalidOperationException( $"Cannot insert holder during {State}" );
            if ( State == AutomatedSpecimenHolderLoadingState.Inserted || State == AutomatedSpecimenHolderLoadingState.Inserting)
            {
                Log.Developer1.Information( $"Holder is already in {State}" );
                return;
            }

            State = AutomatedSpecimenHolderLoadingState.Inserting;
            StateChanged?.Invoke( this, new EventArgs<AutomatedSpecimenHolderLoadingState>( State ) );

            //Simulate loading Updates to State
            Task.Run( async () => await Task.Delay( _updateInterval ) ).ContinueWith( ( _ ) =>
            {
                // Runs on a thread-pool thread after the delay, so handlers must not assume they
                // are on the caller's thread.
                State = AutomatedSpecimenHolderLoadingState.Inserted;
                StateChanged?.Invoke( this, new EventArgs<AutomatedSpecimenHolderLoadingState>( State ) );
            } );
        }

        public void WaitForInsert()
        {
            // Polls every 100 ms. It returns at once if no insert is in progress, so in any other
            // state, such as Retracting, it does not wait.
            while (State == AutomatedSpecimenHolderLoadingState.Inserting)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Retracts the specimen holder.
        /// </summary>
        public void BeginRetract()
        {
            // Mirrors BeginInsert: repeated retracts are logged and ignored, retracting during
            // Inserting throws, and any other state starts a retract.
            if (State == AutomatedSpecimenHolderLoadingState.Retracted || State == AutomatedSpecimenHolderLoadingState.Retracting)
            {
                Log.Developer1.Information( $"Holder is already in {State}" );
                return;
            } else if ( State == AutomatedSpecimenHolderLoadingState.Inserting)
                throw new InvalidOperationException( $"Cannot retract holder during {State}" );

            State = AutomatedSpecimenHolderLoadingState.Retracting;
            StateChanged?.Invoke( this, new EventArgs<AutomatedSpecimenHolderLoadingState>( State ) );

            //Simulate loading Updates to State
            Task.Run( async () => await Task.Delay( _updateInterval ) ).ContinueWith( ( _ ) =>
            {
                State = AutomatedSpecimenHolderLoadingState.Retracted;
                StateChanged?.Invoke( this, new EventArgs<AutomatedSpecimenHolderLoadingState>( State ) );
            } );
        }

        public void WaitForRetract()
        {
            // Returns as soon as State leaves Retracting, normally about 200 ms after
            // BeginRetract.
            while (State == AutomatedSpecimenHolderLoadingState.Retracting)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        public AutomatedSpecimenHolderLoadingState State { get; private set; }
        public IUserDoorHatch ClamshellDoor { get; }
        public ISpecimenHolderPresenceDetection PresenceDetection { get;}
        public ISpecimenHolderId SpecimenHolderId { get; }
        #endregion
    }
}
