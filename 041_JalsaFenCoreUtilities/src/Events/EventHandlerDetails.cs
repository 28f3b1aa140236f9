/*
 * A bundle, created for each call, that carries the registered delegate, the sender and the value
 * into a handler adapter.
 */
namespace JalsaFen.Core.Utilities.Events
{
    public sealed class EventHandlerDetails<T>
    {
        public object Handler { get; set; }
        public object Sender { get; set; }
        public T Value { get; set; }
    }
}
