using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Subscription side of an event that carries a value.
    /// </summary>
    public interface IEvent<T>
    {
        void Add(Action<T> handler);
        void Add(EventHandler<T> handler);
        void Add(EventHandler<Rendario.EventArgs<T>> handler);
        void Remove(Action<T> handler);
        void Remove(EventHandler<T> handler);
        void Remove(EventHandler<Rendario.EventArgs<T>> handler);
    }
}
