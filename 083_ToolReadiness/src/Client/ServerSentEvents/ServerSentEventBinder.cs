/*
 * Filters the listener's untyped (name, data) events by name and deserializes the data into the
 * callback's type. The delegate that Bind returns is the key for removing the binding later.
 */
using System;
using Newtonsoft.Json;

namespace ToolReadiness.Client.ServerSentEvents
{
    /// <summary>
    /// Binds an event name to a typed callback; the listener starts with the first binding.
    /// </summary>
    internal sealed class ServerSentEventBinder : IDisposable
    {
        private readonly ServerSentEventListener _listener;

        public ServerSentEventBinder(ServerSentEventListener listener)
        {
            _listener = listener;
        }

        public Action<string, string> Bind<T>(string eventName, Action<T> callback)
        {
            Action<string, string> binding = (name, data) =>
            {
                if (name == eventName)
                {
                    // If deserialization throws, the exception propagates through EventReceived
                    // into the listener's read loop. There it is logged and the stream is
                    // reopened.
                    callback(JsonConvert.DeserializeObject<T>(data));
                }
            };
            _listener.EventReceived += binding;
            // Called on every bind, and its connection result is dropped. The first call can block
            // for up to the listener's ten-second connect wait; later calls return at once.
            _listener.Start();
            return binding;
        }

        /// <summary>
        /// Needs the exact delegate that Bind returned; a new lambda with the same body would not
        /// remove anything.
        /// </summary>
        public void Unbind(Action<string, string> binding)
        {
            _listener.EventReceived -= binding;
        }

        public void Dispose() => _listener.Dispose();
    }
}
