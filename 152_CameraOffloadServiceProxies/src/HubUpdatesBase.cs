/*
 * Holds one SignalR connection to a named hub and starts it lazily. Every subscribe or unsubscribe
 * first makes sure the connection runs, then invokes the hub method. Subscribing returns the
 * cookie string the hub answers, and unsubscribing sends that cookie back. A closed connection
 * raises Disconnected.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace CameraOffloadService.Proxies
{
    /// <summary>
    /// A SignalR hub of the camera offload service: connected on the first subscription; each subscription answers a
    /// cookie that the updates carry.
    /// </summary>
    public abstract class HubUpdatesBase : IDisposable
    {
        /// <summary>
        /// Lets one caller at a time check and start the connection, so concurrent calls never
        /// start it twice.
        /// </summary>
        private readonly SemaphoreSlim connecting = new SemaphoreSlim(1, 1);

        protected HubUpdatesBase(string hubsUrl, string hubName)
        {
            // With useDefaultUrl false, the client uses hubsUrl exactly as given and appends no
            // default path.
            Connection = new HubConnection(hubsUrl, useDefaultUrl: false);
            Hub = Connection.CreateHubProxy(hubName);
            Connection.Closed += () => Disconnected?.Invoke();
        }

        public event Action Disconnected;

        protected HubConnection Connection { get; }
        protected IHubProxy Hub { get; }

        protected async Task<string> SubscribeAsync(string method, params object[] arguments)
        {
            await ConnectAsync();
            return await Hub.Invoke<string>(method, arguments);
        }

        public async Task UnsubscribeAsync(string cookie)
        {
            await ConnectAsync();
            await Hub.Invoke(Interfaces.Constants.Unsubscribe, cookie);
        }

        public void Dispose()
        {
            Connection.Dispose();
        }

        private async Task ConnectAsync()
        {
            await connecting.WaitAsync();
            try
            {
                // Only Disconnected leads to Start. A caller that arrives during another's start
                // waits on the semaphore and then finds the connection running.
                if (Connection.State == ConnectionState.Disconnected)
                {
                    await Connection.Start();
                }
            }
            finally
            {
                // Released in finally, so a failed Start does not block later calls, and they try
                // again.
                connecting.Release();
            }
        }
    }
}
