namespace Raldano.Rpc
{
    /// <summary>
    /// Represents an argument of a remote event.
    /// </summary>
    public class EventArgument
    {
        /// <summary>
        /// An argument carries only a value and no name; its position in the list identifies it.
        /// </summary>
        public EventArgument(GenericValue value)
        {
            Value = value;
        }
        
        /// <summary>
        /// The value of the argument.
        /// </summary>
        public GenericValue Value { get; }
    }
}
