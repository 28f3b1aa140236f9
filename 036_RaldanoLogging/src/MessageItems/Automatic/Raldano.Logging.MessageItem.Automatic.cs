/*
 * Defines the message items that describe the log itself, the host, the process, the service and
 * the call stack. Each one is a thin MessageItem subclass that fixes its MessageType tag and
 * passes the value through unchanged. For most of them the constructor's parameter type is the
 * only check on the value. EventOrdinal instead takes an object and checks its type at run time.
 * LogCategory and ServiceEnvironment also offer preset values as static properties.
 */
using System;

namespace Raldano.Logging.MessageItems.Automatic
{
    public class LogCategory : MessageItem
    {
        /// <summary>
        /// Each read of a preset builds a new instance, so two reads of Standard give distinct
        /// objects that share only the string value.
        /// </summary>
        public static LogCategory Standard => new LogCategory("standard");
        public static LogCategory HighFrequency => new LogCategory("high-frequency");

        public LogCategory(string value)
            : base(MessageType.LogCategory, value) { }
    }

    public class LogVersion : MessageItem
    {
        public LogVersion(string value)
            : base(MessageType.LogVersion, value) { }
    }

    public class ServiceEnvironment : MessageItem
    {
        /// <summary>
        /// Like the LogCategory presets, each access creates a fresh item holding the fixed string.
        /// </summary>
        public static ServiceEnvironment Test => new ServiceEnvironment("test");
        public static ServiceEnvironment Developer => new ServiceEnvironment("developer");
        public static ServiceEnvironment Production => new ServiceEnvironment("production");

        public ServiceEnvironment(string value)
            : base(MessageType.ServiceEnvironment, value) { }
    }

    public class HostArchitecture : MessageItem
    {
        public HostArchitecture(string value)
            : base(MessageType.HostArchitecture, value) { }
    }

    public class HostType : MessageItem
    {
        public HostType(string value)
            : base(MessageType.HostType, value) { }
    }

    public class HostName : MessageItem
    {
        public HostName(string value)
            : base(MessageType.HostName, value) { }
    }

    public class HostOsName : MessageItem
    {
        public HostOsName(string value)
            : base(MessageType.HostOsName, value) { }
    }

    public class ProcessId : MessageItem
    {
        /// <summary>
        /// ProcessId and ThreadId take ulong, while the call stack depth and counter below take a
        /// signed long.
        /// </summary>
        public ProcessId(ulong value)
            : base(MessageType.ProcessId, value) { }
    }

    public class ThreadId : MessageItem
    {
        public ThreadId(ulong value)
            : base(MessageType.ThreadId, value) { }
    }

    public class ServiceId : MessageItem
    {
        public ServiceId(string value)
            : base(MessageType.ServiceId, value) { }
    }

    public class ServiceName : MessageItem
    {
        public ServiceName(string value)
            : base(MessageType.ServiceName, value) { }
    }

    public class ServiceType : MessageItem
    {
        public ServiceType(string value)
            : base(MessageType.ServiceType, value) { }
    }

    public class ServiceVersion : MessageItem
    {
        public ServiceVersion(string value)
            : base(MessageType.ServiceVersion, value) { }
    }

    public class ServiceRunId : MessageItem
    {
        public ServiceRunId(string value)
            : base(MessageType.ServiceRunId, value) { }
    }

    public class ServiceDeploymentId : MessageItem
    {
        public ServiceDeploymentId(string value)
            : base(MessageType.ServiceDeploymentId, value) { }
    }

    public class PackageName : MessageItem
    {
        public PackageName(string value)
            : base(MessageType.PackageName, value) { }
    }

    public class TraceId : MessageItem
    {
        public TraceId(string value)
            : base(MessageType.TraceId, value) { }
    }

    public class TransactionId : MessageItem
    {
        public TransactionId(string value)
            : base(MessageType.TransactionId, value) { }
    }

    public class CallStackId : MessageItem
    {
        public CallStackId(string value)
            : base(MessageType.CallStackId, value) { }
    }

    public class CallStackParentId : MessageItem
    {
        public CallStackParentId(string value)
            : base(MessageType.CallStackParentId, value) { }
    }

    public class CallStackDepth : MessageItem
    {
        public CallStackDepth(long value)
            : base(MessageType.CallStackDepth, value) { }
    }

    public class CallStackCounter : MessageItem
    {
        public CallStackCounter(long value)
            : base(MessageType.CallStackCounter, value) { }
    }

    public class EventOrdinal : MessageItem
    {
        public EventOrdinal(object value)
            : base(MessageType.EventOrdinal, value)
        {
            // Null passes this check and is stored as the value. The test compares the exact boxed
            // type, so a literal 5 (a boxed int) throws, while 5UL is accepted.
            if (value != null && !(value is ulong))
            {
                // The base constructor has already stored the value when this throws, but the
                // partly built item never reaches the caller.
                throw new IncorrectParamTypeException(
                    $"EventOrdinal parameter doesn't hold ulong value,"
                    + $" but {value.GetType().FullName} ({value}) instead.");
            }
        }
    }

    public class Timestamp : MessageItem
    {
        public Timestamp(DateTime value)
            : base(MessageType.Timestamp, value) { }
    }
}
