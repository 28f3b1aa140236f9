using System;

namespace JalsaFen.Core.Utilities.Interfaces
{
    /// <summary>
    /// Subscription side of an event without a value.
    /// </summary>
    public interface IEvent
    {
        void Add(Action handler);
        void Add(EventHandler handler);
        void Remove(Action handler);
        void Remove(EventHandler handler);
    }
}
