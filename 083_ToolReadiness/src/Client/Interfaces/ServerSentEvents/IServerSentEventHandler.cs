using System;

namespace ToolReadiness.Client.Interfaces.ServerSentEvents
{
    /// <summary>
    /// The subscribers of one kind of server-sent event.
    /// </summary>
    public interface IServerSentEventHandler<T>
    {
        void Add(EventHandler<T> handler);

        void Remove(EventHandler<T> handler);
    }
}
