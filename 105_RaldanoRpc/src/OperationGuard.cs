/*
 * Tracks in-flight operations so that shutdown can wait for them. BeginOperation hands out a
 * permit while operations are allowed, and disposing the permit ends the operation. StopOperations
 * denies new permits, then blocks until every outstanding permit is returned. One lock guards all
 * state, and Monitor.Wait and PulseAll on that lock connect the ending of permits to the waiting
 * stop.
 */
using System.Collections.Generic;


namespace Raldano.Rpc
{
    internal class OperationGuard
    {
        private readonly object permitsLock;
        private readonly HashSet<OperationPermit> permits;
        private bool newOperationsAllowed;
        private string reasonForDenyingNewOperations;


        /// <summary>
        /// New operations start out denied, with this reason, until StartOperations is called.
        /// </summary>
        public OperationGuard(string initialReasonForDenyingNewOperations)
        {
            reasonForDenyingNewOperations = initialReasonForDenyingNewOperations;
            permitsLock = new object();
            permits = new HashSet<OperationPermit>();
        }


        public void StartOperations()
        {
            lock(permitsLock)
            {
                newOperationsAllowed = true;
            }
        }


        /// <summary>
        /// Must not run on a thread that still holds an undisposed permit, or it waits forever.
        /// Monitor.Wait releases the lock so that EndOperation can get in.
        /// </summary>
        public void StopOperations(string reason)
        {
            lock(permitsLock)
            {
                newOperationsAllowed = false;
                reasonForDenyingNewOperations = reason;

                while(permits.Count > 0)
                {
                    System.Threading.Monitor.Wait(permitsLock);
                }
            }
        }


        public OperationPermit BeginOperation()
        {
            lock(permitsLock)
            {
                if(!newOperationsAllowed)
                {
                    throw new Exceptions.Infrastructure.InfrastructureException("Cannot begin operation. " + reasonForDenyingNewOperations);
                }

                OperationPermit permit = new OperationPermit(this);
                permits.Add(permit);
                return permit;
            }
        }


        public void EndOperation(OperationPermit permit)
        {
            lock(permitsLock)
            {
                // Removing an unknown or already-ended permit changes nothing but still wakes
                // waiters, so disposing a permit twice is harmless.
                permits.Remove(permit);
                System.Threading.Monitor.PulseAll(permitsLock);
            }
        }
    }
}
