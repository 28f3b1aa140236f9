/*
 * Tracks one type form of a global object for the client mapper. It holds a copy of the global
 * reference, an optional permanent local reference, and the local ID and weak reference of a
 * transient local object. Transient uses are counted per session, and the total is the sum over
 * sessions, so counts {A: 2, B: 1} give 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldano.Rpc
{
    internal class ObjectFormData
    {
        private readonly Dictionary<string, int> partialUseCounts;

        public ObjectFormData(string objectType, ObjectReference globalReference)
        {
            ObjectType = objectType;
            GlobalReference = globalReference;
            partialUseCounts = new Dictionary<string, int>();
        }

        public string ObjectType { get; }

        public ObjectReference GlobalReference { get; }

        public ObjectReference PermanentLocalObject { get; set; }

        public object TransientLocalObjectId { get; set; }

        public ObjectReference TransientLocalObject { get; set; }

        public WeakReference<IClientObject> TransientLocalObjectFactory { get; set; }

        public int TotalTransientUseCount => partialUseCounts.Values.Sum();

        /// <summary>
        /// The first use in a session starts at 1; a null or empty session ID throws
        /// ArgumentException.
        /// </summary>
        public void IncrementTransientUseCount(string sessionId)
        {
            if (string.IsNullOrEmpty(sessionId))
            {
                throw new ArgumentException("Cannot update transient use count for object '" + GlobalReference.FullObjectId +
                    "' using null or empty session ID.", nameof(sessionId));
            }

            int sessionUseCount;
            if (partialUseCounts.TryGetValue(sessionId, out sessionUseCount))
            {
                partialUseCounts[sessionId] = sessionUseCount + 1;
            }
            else
            {
                partialUseCounts[sessionId] = 1;
            }
        }

        /// <summary>
        /// Subtracts step from one session's count. An unknown session throws ArgumentException,
        /// and a step larger than the count throws InvalidOperationException. A count can reach
        /// zero, and the entry then stays at 0 until reset; from {A: 2, B: 1}, a step of 2 on A
        /// leaves a total of 1.
        /// </summary>
        public void DecrementTransientUseCount(int step, string sessionId)
        {
            if (string.IsNullOrEmpty(sessionId))
            {
                throw new ArgumentException("Cannot update transient use count for object '" + GlobalReference.FullObjectId +
                    "' using null or empty session ID.", nameof(sessionId));
            }

            int sessionUseCount;
            if (partialUseCounts.TryGetValue(sessionId, out sessionUseCount))
            {
                if (step > sessionUseCount)
                {
                    throw new InvalidOperationException(string.Format("Cannot decrement transient use count for object '{0}' associated with session ID '{1}' with step '{2}' while current use count is '{3}'.",
                        GlobalReference.FullObjectId, sessionId, step, sessionUseCount));
                }

                partialUseCounts[sessionId] = sessionUseCount - step;
            }
            else
            {
                throw new ArgumentException("Cannot decrement transient use count for object '" + GlobalReference.FullObjectId +
                    "' associated with session ID '" + sessionId + "' because no such transient use is being tracked.");
            }
        }

        /// <summary>
        /// Drops one session's count; returns false when that session was not tracked.
        /// </summary>
        public bool TryResetTransientUseCountForSession(string sessionId)
        {
            return partialUseCounts.Remove(sessionId);
        }

        /// <summary>
        /// Clears every session's count, leaving the total at zero.
        /// </summary>
        public void ResetTransientUseCount()
        {
            partialUseCounts.Clear();
        }
    }
}
