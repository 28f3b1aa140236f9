using System.Collections.Generic;
using System.Threading;

namespace Raldano.Rpc
{
    /// <summary>
    /// Lets operations run in a session until it is stopped, then refuses new ones and waits for
    /// running ones to return their permits.
    /// </summary>
    class SessionOperationGuard : IOperationGuard
    {
        private readonly string sessionId;
        private readonly object permitsLock;
        private readonly HashSet<OperationPermit> permits;
        private bool operationsStopped;

        public SessionOperationGuard(string sessionId)
        {
            this.sessionId = sessionId;
            this.permitsLock = new object();
            this.permits = new HashSet<OperationPermit>();
        }

        /// <summary>
        /// Blocks the caller until every issued permit is returned; new permits are refused from
        /// this point on.
        /// </summary>
        public void StopOperations()
        {
            lock (permitsLock)
            {
                // The flag is set before waiting so that no permit can be added while the count
                // drains toward zero.
                operationsStopped = true;
                // Wait until all issued permits were returned.
                while (permits.Count > 0)
                {
                    Monitor.Wait(permitsLock);
                }
            }
        }

        public OperationPermit BeginOperation()
        {
            lock (permitsLock)
            {
                // Checked under the same lock as StopOperations, so a permit is never issued after
                // stopping has begun.
                if (operationsStopped)
                {
                    throw new SessionOperationsStoppedException(
                        $"Cannot begin operation. Operations for session '{sessionId}' were stopped.");
                }

                var permit = new OperationPermit(this);
                permits.Add(permit);
                return permit;
            }
        }

        public void EndOperation(OperationPermit permit)
        {
            lock (permitsLock)
            {
                // Removing an unknown or already returned permit has no effect, but it still
                // pulses the waiters.
                permits.Remove(permit);
                // Signal that a call was finished.
                // Important: Use PulseAll instead of Pulse to not only notify the first waiting call, which
                //            may be a call death watch, but to also notify an optionally waiting StopOperations call.
                Monitor.PulseAll(permitsLock);
            }
        }
    }
}
