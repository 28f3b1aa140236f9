/*
 * Defines MessageItem, a type tag paired with a boxed value, along with the header, parameter and
 * error subclasses that callers pass to ILogger.Log next to the message text. The MessageType enum
 * supplies each subclass's tag, and each subclass constructor fixes that tag, so callers supply
 * only the value. Parameter items also carry a name through IParameter. They check at run time
 * that the boxed value is one of the accepted CLR types and throw IncorrectParamTypeException when
 * it is not. Both base properties are get-only, so neither the tag nor the value reference can
 * change after construction.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Logging.MessageItems
{
    /// <summary>
    /// Identifies the type of this message item.
    /// </summary>
    public enum MessageType
    {
        #region Message

        /// <summary>
        /// Every member has an explicit number, and each region takes a contiguous range: 1–10
        /// headers, 11–16 parameters, 17–19 errors, 20–43 automatic items. Renumbering changes the
        /// integer seen by anything that stores or compares these values.
        /// </summary>
        Message = 0,

        #endregion

        #region Headers

        Tags = 1,
        Labels = 2,
        EventCode = 3,
        Provider = 4,
        EventKind = 5,
        EventAction = 6,
        EventOriginator = 7,
        EventSeverity = 8,
        EventStart = 9,
        EventDuration = 10,

        #endregion

        #region Parameters

        DoubleParam = 11,
        StringParam = 12,
        BoolParam = 13,
        IntParam = 14,
        UIntParam = 15,
        StructParam = 16,

        #endregion

        #region Errors

        ErrorId = 17,
        ErrorMessage = 18,
        ErrorType = 19,

        #endregion

        #region Automatically added message items

        /// <summary>
        /// These tags are used by the classes in the Automatic namespace rather than by the classes
        /// in this file.
        /// </summary>
        Timestamp = 20,
        TraceId = 21,
        TransactionId = 22,
        CallStackId = 23,
        CallStackParentId = 24,
        CallStackDepth = 25,
        CallStackCounter = 26,

        HostArchitecture = 27,
        HostType = 28,
        HostName = 29,
        HostOsName = 30,
        ProcessId = 31,
        ThreadId = 32,
        ServiceId = 33,
        ServiceName = 34,
        ServiceType = 35,
        ServiceVersion = 36,
        ServiceRunId = 37,
        ServiceDeploymentId = 38,
        PackageName = 39,
        EventOrdinal = 40,
        ServiceEnvironment = 41,
        LogCategory = 42,
        LogVersion = 43,

        #endregion
    }

    /// <summary>
    /// Parameter message items have a Name which identifies the parameter.
    /// </summary>
    public interface IParameter
    {
        /// <summary>
        /// The parameter constructors store this name as given, without checking it for null or
        /// empty.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// This class represents a log message item.
    /// </summary>
    public class MessageItem
    {
        /// <summary>
        /// Any value, including null, is accepted here; each subclass narrows what may be passed
        /// through its constructor signature or a run-time check.
        /// </summary>
        public MessageItem(MessageType type, object value)
        {
            Type = type;
            Value = value;
        }

        public MessageType Type { get; }
        public object Value { get; }
    }

    /// <summary>
    /// Logging message headers
    /// </summary>

    public class Tags : MessageItem
    {
        /// <summary>
        /// The list reference itself is stored, so later changes to the caller's list show through
        /// Value; Labels behaves the same way with its dictionary.
        /// </summary>
        public Tags(IList<string> value)
            : base(MessageType.Tags, value) { }
    }

    public class Labels : MessageItem
    {
        public Labels(IDictionary<string, string> value)
            : base(MessageType.Labels, value) { }
    }

    public class EventCode : MessageItem
    {
        public EventCode(string value)
            : base(MessageType.EventCode, value) { }
    }

    public class Provider : MessageItem
    {
        /// <summary>
        /// Each read of a preset builds a new Provider with the fixed string.
        /// </summary>
        public static Provider Infrastructure => new Provider("infrastructure");
        public static Provider BusinessLogic => new Provider("business-logic");

        public Provider(string value)
            : base(MessageType.Provider, value) { }
    }

    public class EventKind : MessageItem
    {
        /// <summary>
        /// Presets for common kinds; each access returns a new EventKind, and callers may still
        /// pass any other string to the constructor.
        /// </summary>
        public static EventKind Custom => new EventKind("custom");
        public static EventKind StateChange => new EventKind("state-change");
        public static EventKind Tracing => new EventKind("tracing");
        public static EventKind EventEnter => new EventKind("event-enter");
        public static EventKind EventExit => new EventKind("event-exit");
        public static EventKind Error => new EventKind("error");
        public static EventKind MethodEnter => new EventKind("method-enter");
        public static EventKind MethodExit => new EventKind("method-exit");

        public EventKind(string value)
            : base(MessageType.EventKind, value) { }
    }

    public class EventAction : MessageItem
    {
        public EventAction(string value)
            : base(MessageType.EventAction, value) { }
    }

    public class EventOriginator : MessageItem
    {
        public EventOriginator(string value)
            : base(MessageType.EventOriginator, value) { }
    }
    public class EventSeverity : MessageItem
    {
        /// <summary>
        /// Value holds a boxed Severity enum, not its integer, so consumers must unbox it as
        /// Severity.
        /// </summary>
        public EventSeverity(Severity value)
            : base(MessageType.EventSeverity, value) { }
    }

    public class EventStart : MessageItem
    {
        public EventStart(DateTime value)
            : base(MessageType.EventStart, value) { }
    }

    public class EventDuration : MessageItem
    {
        public EventDuration(TimeSpan value)
            : base(MessageType.EventDuration, value) { }
    }

    /// <summary>
    /// Logging message parameters
    /// </summary>

    public class DoubleParam : MessageItem, IParameter
    {
        public DoubleParam(string name, object value)
            : base(MessageType.DoubleParam, value)
        {
            // Both float and double pass and are stored as given, so Value may be a boxed float. A
            // decimal, or an int such as 3, throws.
            if (value != null && !(value is double) && !(value is float))
            {
                throw new IncorrectParamTypeException(
                    $"Double parameter doesn't hold double value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    public class StringParam : MessageItem, IParameter
    {
        public StringParam(string name, object value)
            : base(MessageType.StringParam, value)
        {
            // Only a string or null passes; any other object throws rather than being converted
            // with ToString.
            if (value != null && !(value is string))
            {
                throw new IncorrectParamTypeException(
                    $"String parameter doesn't hold string value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    public class BoolParam : MessageItem, IParameter
    {
        public BoolParam(string name, object value)
            : base(MessageType.BoolParam, value)
        {
            if (value != null && !(value is bool))
            {
                throw new IncorrectParamTypeException(
                    $"Boolean parameter doesn't hold bool value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    public class IntParam : MessageItem, IParameter
    {
        public IntParam(string name, object value)
            : base(MessageType.IntParam, value)
        {
            // The exact boxed type is compared, so sbyte through long pass, but a byte throws here
            // even though it fits; unsigned values belong in UIntParam.
            if (value != null && !(value is sbyte) && !(value is short) && !(value is int) && !(value is long))
            {
                throw new IncorrectParamTypeException(
                    $"Integer parameter doesn't hold int value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    public class UIntParam : MessageItem, IParameter
    {
        public UIntParam(string name, object value)
            : base(MessageType.UIntParam, value)
        {
            // This mirrors IntParam for unsigned widths: byte through ulong pass, while a signed
            // int such as 7 throws even though it is non-negative.
            if (value != null && !(value is byte) && !(value is ushort) && !(value is uint) && !(value is ulong))
            {
                throw new IncorrectParamTypeException(
                    $"Unsigned integer parameter doesn't hold uint value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    public class StructParam : MessageItem, IParameter
    {
        public StructParam(string name, object value)
            : base(MessageType.StructParam, value)
        {
            // Any ILoggingStruct implementation passes, such as the result of
            // LoggingStructMapper.Map. A plain object must be mapped first, and a null returned by
            // Map is allowed through.
            if (value != null && !(value is ILoggingStruct))
            {
                throw new IncorrectParamTypeException(
                    $"Struct parameter doesn't hold ILoggingStruct value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Logging message error information items
    /// </summary>

    public class ErrorId : MessageItem
    {
        /// <summary>
        /// The error items carry plain strings, with no check on their content.
        /// </summary>
        public ErrorId(string value)
            : base(MessageType.ErrorId, value) { }
    }

    public class ErrorMessage : MessageItem
    {
        public ErrorMessage(string value)
            : base(MessageType.ErrorMessage, value) { }
    }


    public class ErrorType : MessageItem
    {
        public ErrorType(string value)
            : base(MessageType.ErrorType, value) { }
    }
}
