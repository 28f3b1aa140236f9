/*
 * Immutable wrapper holding one GenericValue passed to an event.
 */
namespace Raldano.Rpc
{
    public class EventArgument
    {
        public EventArgument(GenericValue value)
        {
            Value = value;
        }

        public GenericValue Value { get; }
    }
}
