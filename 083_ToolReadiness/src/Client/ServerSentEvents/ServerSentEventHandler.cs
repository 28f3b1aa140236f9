/*
 * Keeps a multicast delegate of subscribers for one event name and ties a single binder binding to
 * it. The first Add binds, and the Remove that empties the delegate unbinds. The binding's
 * callback reads _handlers each time an event arrives. As a result, subscribers added later
 * receive events without a new binding.
 */
using System;
using ToolReadiness.Client.Interfaces.ServerSentEvents;

namespace ToolReadiness.Client.ServerSentEvents
{
    /// <summary>
    /// Subscribers of one event name; it is bound while at least one subscriber is added.
    /// </summary>
    internal sealed class ServerSentEventHandler<T> : IServerSentEventHandler<T>
    {
        /// <summary>
        /// Guards _handlers and _binding together, so that Add and Remove cannot interleave between
        /// changing the delegate and binding or unbinding.
        /// </summary>
        private readonly object _sync = new object();
        private readonly ServerSentEventBinder _binder;
        private readonly string _eventName;
        private EventHandler<T> _handlers;
        private Action<string, string> _binding;

        public ServerSentEventHandler(ServerSentEventBinder binder, string eventName)
        {
            _binder = binder;
            _eventName = eventName;
        }

        public void Add(EventHandler<T> handler)
        {
            lock (_sync)
            {
                _handlers += handler;
                if (_binding == null)
                {
                    // This runs under the lock. On first use, Add therefore waits through the
                    // listener's connect wait inside Start.
                    _binding = _binder.Bind<T>(_eventName, value => _handlers?.Invoke(this, value));
                }
            }
        }

        public void Remove(EventHandler<T> handler)
        {
            lock (_sync)
            {
                _handlers -= handler;
                // With Add(a), Add(b), Remove(a), Remove(b), only the final Remove leaves
                // _handlers null and unbinds. Removing a handler that was never added changes
                // nothing.
                if (_handlers == null && _binding != null)
                {
                    _binder.Unbind(_binding);
                    _binding = null;
                }
            }
        }
    }
}
