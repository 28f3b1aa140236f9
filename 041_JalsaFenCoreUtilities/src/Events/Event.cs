/*
 * A parameterless event built on EventHandlers, using the empty NoValue type as its payload. Each
 * Add stores the delegate as a key together with a small adapter that casts it back and calls it.
 * Raise sends NoValue.Instance, which the adapters ignore. A string converts implicitly into a new
 * Event that carries that name.
 */
using System;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Events
{
    public sealed class Event : EventHandlers<Event.NoValue>, IEvent, IRaiseEvent
    {
        public string Name { get; }

        public static implicit operator Event(string name)
            => new Event(name);

        public Event(string name)
        {
            Name = name;
        }

        public void Add(Action handler) 
            => InternalAdd(handler, x => ((Action)x.Handler)());

        public void Add(EventHandler handler)
            => InternalAdd(handler, x =>
                ((EventHandler)x.Handler)(x.Sender, EventArgs.Empty));

        public void Remove(Action handler)
            => InternalRemove(handler);

        public void Remove(EventHandler handler)
            => InternalRemove(handler);

        public void Raise()
            => InternalRaise(null, NoValue.Instance);

        public void Raise(object sender)
            => InternalRaise(sender, NoValue.Instance);

        public class NoValue
        {
            public static NoValue Instance { get; } = new NoValue();
        }
    }
}
