/*
 * Stores subscribers in a dictionary keyed by their delegate and guarded by a private lock. Add
 * and remove change the dictionary under the lock, then report the new count through
 * HandlersCountChanged outside the lock. Raising copies the dictionary under the lock and calls
 * each adapter on the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalsaFen.Core.Utilities.Events
{
    public abstract class EventHandlers<T>
    {
        private object Synchronization { get; } = new object();

        private Dictionary<object, Action<EventHandlerDetails<T>>> Handlers { get; } =
            new Dictionary<object, Action<EventHandlerDetails<T>>>();

        
        public event Action<int> HandlersCountChanged;

        public int HandlersCount =>Handlers.Count;

        protected void InternalAdd(object handler, Action<EventHandlerDetails<T>> callHandler)
        {
            int count;

            lock (Synchronization)
            {
                // Dictionary.Add throws ArgumentException when the same delegate is added twice,
                // so a handler can be registered only once at a time.
                Handlers.Add(handler, callHandler);
                count = Handlers.Count;
            }

            HandlersCountChanged?.Invoke(count);
        }

        protected void InternalRemove(object handler)
        {
            int count;
            lock (Synchronization)
            {
                // Removing a handler that is not present changes nothing, yet HandlersCountChanged
                // still fires with the unchanged count.
                Handlers.Remove(handler);
                count = Handlers.Count;
            }

            HandlersCountChanged?.Invoke(count);
        }

        protected void InternalRaise(object sender, T value)
        {
            Dictionary<object, Action<EventHandlerDetails<T>>> handlersCopy;

            lock (Synchronization)
            {
                // The copy lets handlers subscribe or unsubscribe during a raise. A handler added
                // during a raise is first called on the next raise.
                handlersCopy = Handlers.ToDictionary(x => x.Key, x => x.Value);
            }

            // Calling one by one to ensure is decoupled from previous handler
            foreach (var handler in handlersCopy)
            {
                handler.Value(
                    new EventHandlerDetails<T>
                    {
                        Handler = handler.Key,
                        Sender  = sender,
                        Value   = value
                    });
            }
        }
    }
}
