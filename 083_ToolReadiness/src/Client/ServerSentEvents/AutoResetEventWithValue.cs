/*
 * Pairs an AutoResetEvent with the last value passed to Set, so a waiter wakes holding that value.
 * Each successful wait resets the event.
 */
using System;
using System.Threading;

namespace ToolReadiness.Client.ServerSentEvents
{
    internal class AutoResetEventWithValue<T> : IAutoResetEventWithValue<T>
    {
        private readonly AutoResetEvent _autoResetEvent;

        private T _setValue;

        public AutoResetEventWithValue(bool initialState)
        {
            _autoResetEvent = new AutoResetEvent(initialState);
        }

        public void Set(T value)
        {
            // The value is stored before signalling so a woken waiter reads it. A second Set
            // before any wait overwrites the first value.
            _setValue = value;
            _autoResetEvent.Set();
        }

        public bool TryWaitOne(TimeSpan timeSpan, out T value)
        {
            if (_autoResetEvent.WaitOne(timeSpan))
            {
                value = _setValue;
                return true;
            }

            value = default(T);
            return false;
        }
    }
}
