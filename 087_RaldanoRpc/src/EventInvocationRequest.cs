/*
 * Client-side form of an event invocation: ids, the target object, ordered arguments and string
 * custom data. Arguments keep insertion order. AddCustomValue throws on a duplicate key and
 * GetCustomValue throws on a missing one, as Dictionary's Add and indexer do.
 */
using System.Collections.Generic;

namespace Raldano.Rpc
{
    public class EventInvocationRequest
    {
        private readonly List<EventArgument> arguments;
        private readonly Dictionary<string, string> customData;

        public EventInvocationRequest()
        {
            arguments = new List<EventArgument>();
            customData = new Dictionary<string, string>();
        }

        public int EventRegistrationId { get; set; }

        public int EventInvocationId { get; set; }

        public ObjectReference ExecutingObject { get; set; }

        /// <summary>
        /// Read-only views over the internal collections; callers add entries only through the
        /// methods below.
        /// </summary>
        public IReadOnlyList<EventArgument> Arguments { get { return arguments; } }

        public IReadOnlyDictionary<string, string> CustomData { get { return customData; } }

        public void AddArgument(EventArgument argument)
        {
            arguments.Add(argument);
        }

        public void AddCustomValue(string key, string value)
        {
            customData.Add(key, value);
        }

        public string GetCustomValue(string key)
        {
            return customData[key];
        }
    }
}
