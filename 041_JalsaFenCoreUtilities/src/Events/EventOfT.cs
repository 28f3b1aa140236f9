/*
 * A typed event that accepts three handler shapes for the same payload: a plain Action<T>, an
 * EventHandler<T>, or an EventHandler over EventArgs<T>. Each Add registers the delegate with an
 * adapter that takes Sender and Value from the details object. Raise without a sender passes null
 * as the sender.
 */
using Rendario;
using System;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Events
{
    public class Event<T> : EventHandlers<T>, IEvent<T>, IRaiseEvent<T>
    {
        public string Name { get; }

        public static implicit operator Event<T>(string name)
            => new Event<T>(name);

        public Event(string name)
        {
            Name = name;
        }

        public void Add(Action<T> handler) 
            => InternalAdd(handler, x => ((Action<T>)x.Handler)(x.Value));

        public void Add(EventHandler<T> handler)
            => InternalAdd(handler, x =>
                ((EventHandler<T>)x.Handler)(x.Sender, x.Value));

        public void Add(EventHandler<EventArgs<T>> handler)
            => InternalAdd(handler, x =>
                ((EventHandler<EventArgs<T>>)x.Handler)(x.Sender, new EventArgs<T>(x.Value)));

        public void Remove(Action<T> handler)
            => InternalRemove(handler);

        public void Remove(EventHandler<T> handler)
            => InternalRemove(handler);

        public void Remove(EventHandler<EventArgs<T>> handler)
            => InternalRemove(handler);

        public void Raise(T value)
            => InternalRaise(null, value);

        public void Raise(object sender, T value) 
            => InternalRaise(sender, value);
    }
}
