// Stand-in for InterfaceMethodLogger of the Common.InterfaceMethodLogger library, which no part holds:
// wraps an object in a proxy of one of its interfaces that logs every call made through it (arguments,
// result or exception and duration) to a log file that rolls over at the size given.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Rendario.Infra.LogWriter;

namespace Common.InterfaceMethodLogger
{
    public class InterfaceMethodLogger
    {
        private readonly CircularFileLogWriter writer;
        private readonly string component;

        public InterfaceMethodLogger(string filePath, string component, uint maxSize)
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            writer = new CircularFileLogWriter(filePath, maxSize);
            this.component = component;
        }

        /// <summary>
        /// A proxy of <typeparamref name="TInterface"/> that logs each call and hands it on to <paramref name="instance"/>.
        /// </summary>
        public TInterface Wrap<TInterface>(object instance)
        {
            if (!typeof(TInterface).IsInterface)
            {
                throw new ArgumentException(typeof(TInterface) + " is not an interface.");
            }

            if (!(instance is TInterface))
            {
                throw new ArgumentException(instance?.GetType() + " does not implement " + typeof(TInterface) + ".");
            }

            return (TInterface)new LoggingProxy(typeof(TInterface), instance, this).GetTransparentProxy();
        }

        /// <summary>
        /// The object that a proxy made by Wrap hands its calls to; any other object is returned as it is.
        /// </summary>
        public object GetTarget(object instance)
        {
            if (instance != null && RemotingServices.IsTransparentProxy(instance)
                && RemotingServices.GetRealProxy(instance) is LoggingProxy proxy)
            {
                return proxy.Target;
            }

            return instance;
        }

        /// <summary>
        /// Makes a <typeparamref name="TObject"/> with the constructor that takes <paramref name="args"/> and wraps it.
        /// </summary>
        public TInterface Create<TObject, TInterface>(params object[] args)
        {
            const BindingFlags constructors = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            try
            {
                return Wrap<TInterface>(Activator.CreateInstance(typeof(TObject), constructors, null, args, null));
            }
            catch (MissingMethodException)
            {
                // The binder doesn't see a proxy made by Wrap as its interface; a constructor is then picked by what
                // each argument casts to.
                var constructor = typeof(TObject).GetConstructors(constructors).FirstOrDefault(candidate => Accepts(candidate.GetParameters(), args));
                if (constructor == null)
                {
                    throw;
                }

                return Wrap<TInterface>(constructor.Invoke(args));
            }
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] args)
        {
            return parameters.Length == args.Length && parameters.Select((parameter, i) => args[i] == null
                ? !parameter.ParameterType.IsValueType
                : parameter.ParameterType.IsInstanceOfType(args[i])).All(accepted => accepted);
        }

        private void Report(Severity severity, string message)
        {
            writer.Report(severity, Category.App, component, message);
        }

        private sealed class LoggingProxy : RealProxy, IRemotingTypeInfo
        {
            private readonly InterfaceMethodLogger logger;

            public LoggingProxy(Type interfaceType, object target, InterfaceMethodLogger logger)
                : base(interfaceType)
            {
                Target = target;
                this.logger = logger;
            }

            public object Target { get; }

            public string TypeName { get; set; }

            /// <summary>The proxy casts to every type its target is, as the target itself would.</summary>
            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsInstanceOfType(Target);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object[] args = call.Args;
                string name = method.DeclaringType.Name + "." + method.Name;
                logger.Report(Severity.Information, "Enter " + name + "(" + string.Join(", ", args.Select(Describe)) + ")");

                var stopwatch = Stopwatch.StartNew();
                try
                {
                    object result = method.Invoke(Target, args);
                    logger.Report(Severity.Information, "Leave " + name + (method.ReturnType == typeof(void) ? string.Empty : " = " + Describe(result))
                        + " after " + stopwatch.ElapsedMilliseconds + " ms");
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    logger.Report(Severity.Error, "Leave " + name + " with " + e.InnerException.GetType().Name + ": " + e.InnerException.Message
                        + " after " + stopwatch.ElapsedMilliseconds + " ms");
                    return new ReturnMessage(e.InnerException, call);
                }
            }

            private static string Describe(object value)
            {
                return value == null ? "null" : value is string text ? "\"" + text + "\"" : value.ToString();
            }
        }
    }
}
