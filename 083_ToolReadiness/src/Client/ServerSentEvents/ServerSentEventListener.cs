/*
 * Start launches one background loop, wrapped in a DisposableTask together with its cancellation
 * source. It then waits until the reader sees the Connected event or ten seconds pass. The loop
 * opens the stream and reads events until the stream ends. On a failure it logs, pauses a second
 * and reopens the stream. It ends once its token is cancelled. Subscribers of EventReceived are
 * called on that background task with the raw name and data strings.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ToolReadiness.Client.Interfaces;

namespace ToolReadiness.Client.ServerSentEvents
{
    /// <summary>
    /// Reads the server's event stream ("event:" and "data:" lines, a blank line ends an event) on a
    /// background task and hands on each event. The server opens the stream with a Connected event;
    /// a closed stream is opened again until the listener stops.
    /// </summary>
    internal sealed class ServerSentEventListener : IDisposable
    {
        internal const string EventsUrl = "api/" + ToolReadinessClient.ServerApiVersion + "/ServerSentEvents";

        /// <summary>
        /// If the server never sends Connected, Start returns false, but the loop it started keeps
        /// running.
        /// </summary>
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

        private readonly ILogger _logger;
        private readonly IHttpClientStreamReader _streamReader;
        private readonly object _sync = new object();
        /// <summary>
        /// Non-null from the first Start until Dispose. Start uses it to run a single loop, and
        /// clearing it lets a later Start begin again.
        /// </summary>
        private DisposableTask _listening;

        public event Action<string, string> EventReceived;

        public ServerSentEventListener(ILogger logger, IHttpClientStreamReader streamReader)
        {
            _logger = logger;
            _streamReader = streamReader;
        }

        /// <summary>
        /// Starts listening once; returns whether the server confirmed the connection in time.
        /// </summary>
        public bool Start()
        {
            var connected = new AutoResetEventWithValue<bool>(false);
            lock (_sync)
            {
                if (_listening != null)
                {
                    // A caller that finds the loop already running returns true without waiting,
                    // even if that loop never connected.
                    return true;
                }

                var cts = new CancellationTokenSource();
                _listening = new DisposableTask(Task.Run(() => ListenAsync(connected, cts.Token)), cts, TimeSpan.FromSeconds(5), _logger);
            }

            // Waits outside the lock, so Dispose and other Start calls are not held up for up to
            // ten seconds.
            return connected.TryWaitOne(ConnectTimeout, out var isConnected) && isConnected;
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _listening?.Dispose();
                _listening = null;
            }
        }

        private async Task ListenAsync(IAutoResetEventWithValue<bool> connected, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    // ReadLineAsync takes no token, so registering stream.Dispose on the token is
                    // what breaks a pending read on cancellation.
                    using (var stream = await _streamReader.GetStreamAsync(EventsUrl, ct))
                    using (ct.Register(stream.Dispose))
                    using (var reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        // When the stream ends without an error, this returns and the loop reopens
                        // the stream at once, with no pause.
                        await ReadEventsAsync(reader, connected, ct);
                    }
                }
                catch (Exception ex) when (!ct.IsCancellationRequested)
                {
                    // The ContinueWith swallows the cancellation of the delay, so stopping during
                    // the one-second pause does not throw out of this handler.
                    _logger.LogWarning("Server-sent event stream failed: " + ex.Message);
                    await Task.Delay(TimeSpan.FromSeconds(1), ct).ContinueWith(_ => { });
                }
                catch (Exception)
                {
                    // After cancellation, any exception, such as one from the disposed stream,
                    // ends the loop quietly.
                    return;
                }
            }
        }

        private async Task ReadEventsAsync(StreamReader reader, IAutoResetEventWithValue<bool> connected, CancellationToken ct)
        {
            string eventName = null;
            var data = new StringBuilder();
            string line;
            while (!ct.IsCancellationRequested && (line = await reader.ReadLineAsync()) != null)
            {
                // A blank line dispatches the collected event. A block without an event: line is
                // dropped, because eventName stays null. Lines with any other prefix are ignored.
                if (line.Length == 0)
                {
                    // Connected goes to the wait handle, never to EventReceived, and each
                    // reconnect sets the handle again.
                    if (eventName == Constants.Connected)
                    {
                        connected.Set(true);
                    }
                    else if (eventName != null)
                    {
                        // Subscribers run on the reading task. A slow handler delays reading, and
                        // a throwing one ends this stream and causes a reconnect.
                        EventReceived?.Invoke(eventName, data.ToString());
                    }

                    eventName = null;
                    data.Clear();
                }
                else if (line.StartsWith("event:", StringComparison.Ordinal))
                {
                    // A later event: line in the same block replaces the name.
                    eventName = line.Substring("event:".Length).Trim();
                }
                else if (line.StartsWith("data:", StringComparison.Ordinal))
                {
                    // Several data: lines are joined with newlines; "data: {" followed by "data:
                    // }" gives "{\n}".
                    data.Append(data.Length > 0 ? "\n" : string.Empty).Append(line.Substring("data:".Length).TrimStart());
                }
            }
        }
    }
}
