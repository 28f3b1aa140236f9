/*
 * Wakes one waiting thread and hands it a value.
 */
using System;

namespace ToolReadiness.Client.ServerSentEvents
{
    internal interface IAutoResetEventWithValue<T>
    {
        void Set(T value);

        /// <summary>
        /// Start reports a connection only when this returns true and the value is also true.
        /// </summary>
        bool TryWaitOne(TimeSpan timeSpan, out T value);
    }
}
