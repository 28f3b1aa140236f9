/*
 * Turns each exchange of one client or service side into a log entry made of a text and a list of
 * message items. The list starts with a header of provider, event kind, action, originator and
 * severity, then adds timing, object ID, parameters or error details as the exchange has them.
 * Calls and event invocations are logged at debug severity, registrations and object lifetime
 * changes at informational, and failures at error. Parameter, argument and return values are
 * packed into one structure and mapped by the structure mapper. The mapper reads the same
 * dictionary of enumeration to-string methods that TryAddEnumerationToStringMethod fills.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Raldano.Logging;
using Raldano.Logging.MessageItems;

namespace Raldano.Rpc
{
    /// <summary>
    /// Writes the exchanges of a client or a service to the application's logger: calls, events,
    /// object creation and destruction, and their errors. Call parameters and return values are
    /// logged as structures, enumerations through the to-string methods added for their types.
    /// </summary>
    internal class Logger
    {
        private readonly ILogger logger;
        private readonly string applicationName;
        private readonly CommunicationSide side;
        /// <summary>
        /// This dictionary is shared with structMapper from construction on, so to-string methods
        /// added later are seen by every following mapping without rebuilding the mapper.
        /// </summary>
        private readonly ConcurrentDictionary<string, EnumerationToStringMethod> enumerationToStringMethods;
        private readonly LoggingStructMapper structMapper;

        public Logger(ILogger logger, string applicationName, CommunicationSide side)
        {
            // A null logger is replaced here, so Write can call it without checks.
            this.logger = logger ?? new EmptyLogger();
            this.applicationName = applicationName;
            this.side = side;
            enumerationToStringMethods = new ConcurrentDictionary<string, EnumerationToStringMethod>();
            structMapper = new LoggingStructMapper(enumerationToStringMethods);
        }

        public bool TryAddEnumerationToStringMethod(string enumerationType, EnumerationToStringMethod toStringMethod)
        {
            // Methods are keyed by enumeration type name; a second method for a name already
            // present is not added and false is returned.
            return enumerationToStringMethods.TryAdd(enumerationType, toStringMethod);
        }

        public void LogCallEnter(CallRequest callRequest, DateTime callEnterTime)
        {
            var items = Header(EventKind.MethodEnter, CallName(callRequest), Severity.Debug);
            items.Add(new EventStart(callEnterTime));
            // Each parameter becomes one structure member under its own name; a parameter with a
            // null name is logged as "value" followed by its index.
            AddValues(items, "parameters", callRequest.Parameters.Count, i => callRequest.Parameters[i].Name, i => callRequest.Parameters[i].Value);
            Write($"{Side} call of '{CallName(callRequest)}' entered.", items);
        }

        public void LogCallLeave(CallRequest callRequest, CallResponse callResponse, DateTime callEnterTime, TimeSpan callDuration)
        {
            var items = Header(EventKind.MethodExit, CallName(callRequest), Severity.Debug);
            items.Add(new EventStart(callEnterTime));
            items.Add(new EventDuration(callDuration));
            // A call with no return value logs only its timing, with no result structure.
            if (callResponse.ReturnValue != null)
            {
                AddValues(items, "result", 1, i => "return", i => callResponse.ReturnValue);
            }
            Write($"{Side} call of '{CallName(callRequest)}' left.", items);
        }

        public void LogCallError(CallRequest callRequest, string exceptionType, string message)
        {
            WriteError($"{Side} call of '{CallName(callRequest)}' failed.", CallName(callRequest), exceptionType, message);
        }

        public void LogEventInvocationEnter(EventInvocationRequest eventInvocationRequest, string objectId, string eventName)
        {
            var items = Header(EventKind.EventEnter, eventName, Severity.Debug);
            items.Add(new StringParam("objectId", objectId));
            // Event arguments carry no names, so they are named by position: the third argument is
            // logged as "argument2".
            AddValues(items, "arguments", eventInvocationRequest.Arguments.Count, i => "argument" + i, i => eventInvocationRequest.Arguments[i].Value);
            Write($"{Side} invocation of event '{eventName}' entered.", items);
        }

        public void LogEventInvocationLeave(string eventName)
        {
            Write($"{Side} invocation of event '{eventName}' left.", Header(EventKind.EventExit, eventName, Severity.Debug));
        }

        public void LogEventInvocationError(EventInvocationRequest eventInvocationRequest, string exceptionType, string message)
        {
            // No event name is known here, so the registration ID goes into the text and a fixed
            // action names the entry.
            WriteError($"{Side} invocation of event with registration ID '{eventInvocationRequest.EventRegistrationId}' failed.", "event-invocation", exceptionType, message);
        }

        public void LogEventRegistration(EventRegistrationRequest eventRegistrationRequest, EventRegistrationResponse eventRegistrationResponse)
        {
            Write($"{Side} registered event '{eventRegistrationRequest.EventName}' with registration ID '{eventRegistrationResponse.EventRegistrationId}'.",
                Header(EventKind.StateChange, eventRegistrationRequest.EventName, Severity.Informational));
        }

        public void LogEventRegistrationError(EventRegistrationRequest eventRegistrationRequest, string exceptionType, string message)
        {
            WriteError($"{Side} registration of event '{eventRegistrationRequest.EventName}' failed.", eventRegistrationRequest.EventName, exceptionType, message);
        }

        public void LogEventUnregistration(EventUnregistrationRequest eventUnregistrationRequest)
        {
            Write($"{Side} unregistered event with registration ID '{eventUnregistrationRequest.EventRegistrationId}'.",
                Header(EventKind.StateChange, "event-unregistration", Severity.Informational));
        }

        public void LogEventUnregistrationError(EventUnregistrationRequest eventUnregistrationRequest, string exceptionType, string message)
        {
            WriteError($"{Side} unregistration of event with registration ID '{eventUnregistrationRequest.EventRegistrationId}' failed.", "event-unregistration", exceptionType, message);
        }

        public void LogObjectCreation(ObjectCreationResponse objectCreationResponse)
        {
            var createdObject = objectCreationResponse.CreatedObject;
            Write($"{Side} created object '{createdObject.FullObjectId}' of type '{createdObject.ObjectType}'.",
                Header(EventKind.StateChange, createdObject.ObjectType, Severity.Informational));
        }

        public void LogObjectCreationError(ObjectCreationRequest objectCreationRequest, string exceptionType, string message)
        {
            WriteError($"{Side} creation of object of type '{objectCreationRequest.ObjectType}' failed.", objectCreationRequest.ObjectType, exceptionType, message);
        }

        public void LogObjectDestruction(ObjectDestructionRequest objectDestructionRequest)
        {
            var targetObject = objectDestructionRequest.TargetObject;
            // A request without a target object is still logged, with an empty ID and a null
            // action that Header turns into an empty one.
            Write($"{Side} released {objectDestructionRequest.UseCount} use(s) of object '{targetObject?.FullObjectId}'.",
                Header(EventKind.StateChange, targetObject?.ObjectType, Severity.Informational));
        }

        public void LogObjectDestructionError(ObjectDestructionRequest objectDestructionRequest, string exceptionType, string message)
        {
            WriteError($"{Side} destruction of object '{objectDestructionRequest.TargetObject?.FullObjectId}' failed.", objectDestructionRequest.TargetObject?.ObjectType, exceptionType, message);
        }

        private string Side => side == CommunicationSide.Client ? "Client" : "Service";

        /// <summary>
        /// For an executing object of type "Printer" and method "Print" this gives "Printer.Print";
        /// with no executing object it gives ".Print".
        /// </summary>
        private static string CallName(CallRequest callRequest) => $"{callRequest.ExecutingObject?.ObjectType}.{callRequest.MethodName}";

        /// <summary>
        /// A null action or application name becomes an empty string, so every entry gets all five
        /// header items.
        /// </summary>
        private List<MessageItem> Header(EventKind eventKind, string action, Severity severity)
        {
            return new List<MessageItem>
            {
                Provider.Infrastructure,
                eventKind,
                new EventAction(action ?? ""),
                new EventOriginator(applicationName ?? ""),
                new EventSeverity(severity)
            };
        }

        /// <summary>
        /// Builds one value of kind Structure named after the group, with members numbered from 0
        /// in order, and adds it as a single struct parameter; with count 0 an empty structure is
        /// still added.
        /// </summary>
        private void AddValues(List<MessageItem> items, string name, int count, Func<int, string> nameOf, Func<int, GenericValue> valueOf)
        {
            var matter = new GenericStructureMatter();
            for (int i = 0; i < count; i++)
            {
                matter.AddMember(new GenericStructureMember(i, nameOf(i) ?? "value" + i, valueOf(i)));
            }
            // Only ArgumentException is caught here; any other exception from the mapper
            // propagates out of the logging method and the entry is not written.
            try
            {
                items.Add(new StructParam(name, structMapper.MapStructure(new GenericValue(new Type(TypeKind.Structure, name), matter))));
            }
            catch (ArgumentException)
            {
                // A value that has no logging form leaves the values out of the entry.
            }
        }

        private void WriteError(string text, string action, string exceptionType, string message)
        {
            var items = Header(EventKind.Error, action, Severity.Error);
            items.Add(new ErrorType(exceptionType ?? ""));
            items.Add(new ErrorMessage(message ?? ""));
            // The message is appended to the text as well as kept in its own item; a null message
            // leaves a trailing space.
            Write(text + " " + message, items);
        }

        private void Write(string message, List<MessageItem> items)
        {
            // Every entry goes through this one call, with an items list built fresh for that
            // entry.
            logger.Log(message, items);
        }
    }
}
