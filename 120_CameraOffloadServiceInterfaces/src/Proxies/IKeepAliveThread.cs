/*
 * Defines a keep-alive worker that is started for a run id, triggered on demand and stopped, with
 * failures reported through a separate events interface.
 */
using System;


namespace CameraOffloadService.Interfaces.Proxies
{
    public interface IKeepAliveThread
    {
        IKeepAliveThreadEvents Events { get; }

        void Start(string runId);

        void Trigger();

        void Stop();
    }


    public interface IKeepAliveThreadEvents
    {
        event Action<(string, DateTime)> KeepAliveFailed;
    }
}
