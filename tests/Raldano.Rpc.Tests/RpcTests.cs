/*
 * Runs a loopback RPC service that serves a calculator object and hands out counter objects, then
 * calls it through a client channel and scope to check calls, error reporting, nested value
 * transfer, events and object lifetimes. The constructor starts the service on a port chosen by
 * FreePort and registers CalculatorService's handlers and the permanent Calculator as primary
 * object. It then connects a channel and registers proxy factories, so references of each type
 * name come back as CalculatorProxy or CounterProxy. xUnit builds a new instance for each test and
 * disposes it afterwards, so every test gets its own service and port. Several tests go through
 * the raw channel or raw gRPC to observe the service without the proxies.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Raldano.Exceptions.Infrastructure;
using Raldano.Logging;
using Xunit;
using Type = Raldano.Rpc.Type;

namespace Raldano.Rpc.Tests
{
    /// <summary>
    /// A calculator served by an RPC service on loopback and used through a client scope and channel,
    /// the way generated proxies use the library.
    /// </summary>
    public class RpcTests : IDisposable
    {
        /// <summary>
        /// Type names that key handlers, proxy factories and references; the service and the client
        /// side must use the same strings.
        /// </summary>
        private const string CalculatorType = "Test.ICalculator";
        private const string CounterType = "Test.ICounter";

        /// <summary>
        /// The served calculator instance; tests raise its event directly to drive event delivery.
        /// </summary>
        private readonly Calculator calculator = new Calculator();
        private readonly IService service;
        private readonly IChannel channel;
        private readonly IScope scope;
        /// <summary>
        /// Field initialisers run before the constructor body, so the port is picked before the
        /// service is created on it.
        /// </summary>
        private readonly string address = "localhost:" + FreePort();

        public RpcTests()
        {
            service = ServiceFactory.CreateService(GateFactory.CreateGate(address), "calculator-service", "CalculatorService", new EmptyLogger());
            service.TryAddSpecificService(CalculatorType, new CalculatorService());
            service.RegisterPrimaryObject(ObjectReferenceFactory.CreateLocalReference(CalculatorType, calculator, calculator, ObjectLifetime.Permanent));
            service.Start();

            channel = ChannelFactory.CreateAndConnectChannel(address);
            scope = ScopeFactory.CreateScope("calculator-client", new EmptyLogger());
            // Each factory receives the reference, channel and scope, and gives its proxy a client
            // of its own over that channel and scope.
            scope.TryAddObjectFactoryMethod(CalculatorType, (reference, ch, sc) => new CalculatorProxy(ClientFactory.CreateClient(ch, sc)));
            scope.TryAddObjectFactoryMethod(CounterType, (reference, ch, sc) => new CounterProxy(ClientFactory.CreateClient(ch, sc)));
        }

        public void Dispose()
        {
            // Teardown closes the client side first, the scope and then the channel, and stops the
            // service last.
            scope.Dispose();
            channel.Disconnect();
            service.Stop();
        }

        /// <summary>
        /// Each read asks the scope for the primary object again and yields a new proxy, so tests
        /// that use one proxy for several steps copy it into a local.
        /// </summary>
        private CalculatorProxy Proxy => (CalculatorProxy)scope.CreatePrimaryObject(CalculatorType, channel).ObjectAccessor;

        [Fact]
        public void CallWithArgumentsReturnsTheServedResult()
        {
            Assert.Equal(42, Proxy.Add(40, 2));
        }

        [Fact]
        public void ServerExceptionReachesTheClientAsRemoteCallFailed()
        {
            // Integer division by zero throws DivideByZeroException inside the handler. Its
            // message is expected to reach the client wrapped in RemoteCallFailedException.
            var error = Assert.Throws<RemoteCallFailedException>(() => Proxy.Divide(1, 0));

            Assert.Contains("divide by zero", error.Message, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void CallWithTheWrongParameterCountIsRefused()
        {
            var proxy = Proxy;
            // The request is built by hand because the proxy's Call always adds both parameters.
            // Add is registered with two, so a single parameter does not match its signature.
            var request = proxy.Request("Add");
            request.AddParameter(new CallParameter("a", Int(1)));

            // A signature mismatch surfaces as InfrastructureException, not as the
            // RemoteCallFailedException of a failing handler.
            var error = Assert.Throws<InfrastructureException>(() => proxy.Client.PerformCall(request));

            Assert.Contains("signature is not compatible", error.Message);
        }

        [Fact]
        public void NestedValuesTravelBothWaysUnchanged()
        {
            // The second element has a type but no value and must come back as null. The
            // dictionary key is a ushort, the enumeration declares Int16 as its underlying kind,
            // and the byte array travels as an Array value.
            var list = new GenericListMatter();
            list.AddElement(new GenericValue(new Type(TypeKind.String), "first"));
            list.AddElement(new GenericValue(new Type(TypeKind.String)));
            var dictionary = new GenericDictionaryMatter();
            dictionary.AddElement(new GenericKeyValuePairMatter { Key = new GenericValue(new Type(TypeKind.Uint16), (ushort)7), Value = new GenericValue(new Type(TypeKind.Double), 2.5) });
            var structure = new GenericStructureMatter();
            structure.AddMember(new GenericStructureMember(1, "names", new GenericValue(new Type(TypeKind.List), list)));
            structure.AddMember(new GenericStructureMember(2, "table", new GenericValue(new Type(TypeKind.Dictionary), dictionary)));
            structure.AddMember(new GenericStructureMember(3, "mode", new GenericValue(new Type(TypeKind.Enumeration, "Test.Mode", TypeKind.Int16), (short)-3)));
            structure.AddMember(new GenericStructureMember(4, "data", new GenericValue(new Type(TypeKind.Array), new byte[] { 1, 2, 3 })));
            var proxy = Proxy;
            var request = proxy.Request("Echo");
            request.AddParameter(new CallParameter("value", new GenericValue(new Type(TypeKind.Structure, "Test.Record"), structure)));

            // Echo returns its parameter unchanged, so any difference on the way back comes from
            // transport.
            var echoed = proxy.Client.PerformCall(request).ReturnValue;

            Assert.Equal("Test.Record", echoed.Type.Name);
            var members = ((GenericStructureMatter)echoed.Value).Members;
            // Member names are compared in sequence, so the echo must keep the order in which
            // members were added.
            Assert.Equal(new[] { "names", "table", "mode", "data" }, members.Select(m => m.Name));
            var names = ((GenericListMatter)members[0].Value.Value).Elements;
            Assert.Equal("first", names[0].Value);
            Assert.True(names[1].IsNull);
            var pair = ((GenericDictionaryMatter)members[1].Value.Value).Elements.Single();
            Assert.Equal((ushort)7, pair.Key.Value);
            Assert.Equal(2.5, pair.Value.Value);
            Assert.Equal(TypeKind.Int16, members[2].Value.Type.EnumerationUnderlyingTypeKind);
            Assert.Equal((short)-3, members[2].Value.Value);
            Assert.Equal(new byte[] { 1, 2, 3 }, members[3].Value.Value);
        }

        [Fact]
        public void EventRaisedOnTheServerReachesTheSubscribedClient()
        {
            var proxy = Proxy;
            var received = new ManualResetEventSlim();
            var value = 0;
            // The converter turns each event argument into an int before the handler sees it.
            var resultChanged = new SubscriberEvent<int>(scope, proxy.Client, proxy.LocalReference, "ResultChanged", v => (int)v.Value);
            resultChanged.Add((sender, result) => { value = result; received.Set(); });

            // The event stream opens asynchronously; a raise before the service has it open is not delivered.
            for (var attempt = 0; attempt < 50 && !received.IsSet; attempt++)
            {
                // Raised again on each pass, up to 50 times with 100 ms waits (about five
                // seconds), until one delivery arrives.
                calculator.RaiseResultChanged(7);
                received.Wait(100);
            }

            Assert.True(received.IsSet);
            Assert.Equal(7, value);
        }

        [Fact]
        public void AnEventHandlerThatThrowsDoesNotStopLaterEvents()
        {
            var received = new ManualResetEventSlim();
            var calls = 0;
            // Creates a calculator and subscribes on the raw channel instead of through
            // SubscriberEvent, so the handler's exception goes straight to the event machinery.
            var calculatorReference = channel.CreateObject(new ObjectCreationRequest { ObjectType = CalculatorType }).CreatedObject;
            // Interlocked keeps the count right if invocations arrive on different threads. The
            // first invocation throws and only a later one sets the flag, so the test passes only
            // if delivery goes on after the throw.
            channel.RegisterEvent(new EventRegistrationRequest { ExecutingObject = calculatorReference, EventName = "ResultChanged", EventMode = EventMode.Asynchronous },
                request => { if (Interlocked.Increment(ref calls) == 1) throw new InvalidOperationException(); received.Set(); return new EventInvocationResponse(); });

            for (var attempt = 0; attempt < 50 && !received.IsSet; attempt++)
            {
                calculator.RaiseResultChanged(attempt);
                received.Wait(100);
            }

            Assert.True(received.IsSet);
        }

        [Fact]
        public async Task ASessionWhoseClientClosesItsEventStreamIsEnded()
        {
            // A raw gRPC client, so the session and event stream are opened without the library's
            // channel.
            var client = new Grpc.GenericRpc.GenericRpcClient(new global::Grpc.Core.Channel(address, global::Grpc.Core.ChannelCredentials.Insecure));
            var sessionId = client.BeginSession(new Grpc.SessionBeginRequest()).AssignedSessionId;
            // These two headers tie the stream to the session just begun.
            var stream = client.PerformEventInvocations(new global::Grpc.Core.Metadata { { "raldano-rpc-session-id", sessionId }, { "raldano-rpc-event-stream-id", "1" } });

            // Completing the request stream closes the client's side; the service is expected to
            // end the response stream in return.
            await stream.RequestStream.CompleteAsync();
            var streamEnd = stream.ResponseStream.MoveNext(CancellationToken.None);

            // Task.WhenAny returns whichever task finished first, so this holds only if the stream
            // ended before the five-second delay.
            Assert.Same(streamEnd, await Task.WhenAny(streamEnd, Task.Delay(5000)));
            // Ending the session afterwards must report an error, which shows the service had
            // already ended it.
            Assert.NotNull(client.EndSession(new Grpc.SessionEndRequest { SessionId = sessionId }).ErrorData);
        }

        [Fact]
        public void DestroyingATransientObjectReleasesItOnTheService()
        {
            var proxy = Proxy;
            // The returned reference's accessor was built by the scope's CounterProxy factory,
            // which is why the cast below works.
            var counterReference = (ObjectReference)proxy.Client.PerformCall(proxy.Request("CreateCounter")).ReturnValue.Value;
            var counter = (CounterProxy)counterReference.ObjectAccessor;
            // A global reference lets the test reach the service object over the raw channel,
            // independent of the proxy being destroyed.
            var globalReference = ObjectReferenceFactory.CreateGlobalReference(counterReference);
            Func<CallResponse> callOnService = () => channel.PerformCall(new CallRequest { ExecutingObject = ObjectReferenceFactory.CreateGlobalReference(globalReference), MethodName = "Next" });
            // A fresh Counter starts at 0 and Next pre-increments, so the first call returns 1.
            Assert.Equal(1, counter.Next());
            Assert.True(callOnService().IsSuccess);

            counter.Destroy();

            var response = callOnService();
            // Release may lag behind Destroy, so the call is retried up to 50 times at 100 ms
            // until it fails.
            for (var attempt = 0; attempt < 50 && response.IsSuccess; attempt++)
            {
                Thread.Sleep(100);
                response = callOnService();
            }
            Assert.True(response.IsFailure);
            Assert.Contains("no such object is registered", response.ErrorData.Message);
        }

        [Fact]
        public void OneClientDestroysEachOfTwoTransientObjects()
        {
            var proxy = Proxy;
            Func<ObjectReference> createCounter = () => (ObjectReference)proxy.Client.PerformCall(proxy.Request("CreateCounter")).ReturnValue.Value;
            var first = createCounter();
            var second = createCounter();
            var secondGlobal = ObjectReferenceFactory.CreateGlobalReference(second);
            Func<CallResponse> callSecondOnService = () => channel.PerformCall(new CallRequest { ExecutingObject = ObjectReferenceFactory.CreateGlobalReference(secondGlobal), MethodName = "Next" });

            // Both counters are destroyed through the same client. Only the second is polled,
            // checking that the later of two destroys still takes effect.
            proxy.Client.DestroyObject(ObjectReferenceFactory.CreateLocalReference(first));
            proxy.Client.DestroyObject(ObjectReferenceFactory.CreateLocalReference(second));

            var response = callSecondOnService();
            for (var attempt = 0; attempt < 50 && response.IsSuccess; attempt++)
            {
                Thread.Sleep(100);
                response = callSecondOnService();
            }
            Assert.True(response.IsFailure);
        }

        [Fact]
        public void AnObjectKeepsItsIdWhileOneOfItsTwoTransientFormsRemains()
        {
            // Created over the raw channel so that ShareCounter can be called on it without the
            // scope.
            var calculatorReference = channel.CreateObject(new ObjectCreationRequest { ObjectType = CalculatorType }).CreatedObject;
            // Every ShareCounter call wraps the single sharedCounter under the given type name, so
            // both forms point at the same object.
            Func<string, ObjectReference> shareCounterAs = type =>
            {
                var request = new CallRequest { ExecutingObject = ObjectReferenceFactory.CreateGlobalReference(calculatorReference), MethodName = "ShareCounter" };
                request.AddParameter(new CallParameter("type", new GenericValue(new Type(TypeKind.String), type)));
                return (ObjectReference)channel.PerformCall(request).ReturnValue.Value;
            };
            var asCounter = shareCounterAs(CounterType);
            var asOther = shareCounterAs("Test.IOther");

            // UseCount 1 releases the counter form once, while the Test.IOther form still holds
            // the object.
            channel.DestroyObject(new ObjectDestructionRequest { TargetObject = asCounter, UseCount = 1 });

            // Sharing as a counter again must reuse the id that the other form still holds instead
            // of issuing a new one.
            Assert.Equal(asOther.ObjectId, shareCounterAs(CounterType).ObjectId);
        }

        /// <summary>
        /// Wraps an int as an Int32 generic value, the form the handlers unbox with a cast to int.
        /// </summary>
        private static GenericValue Int(int value) => new GenericValue(new Type(TypeKind.Int32), value);

        /// <summary>
        /// Binding to port 0 lets the operating system choose a free port; the listener is stopped
        /// at once so the service can bind that port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private class Calculator
        {
            public event Action<int> ResultChanged;

            /// <summary>
            /// The null-conditional makes a raise with no handler attached a no-op.
            /// </summary>
            public void RaiseResultChanged(int result) => ResultChanged?.Invoke(result);
        }

        private class Counter
        {
            public int Value { get; set; }
        }

        /// <summary>The served side of the calculator and of the counters it hands out.</summary>
        private class CalculatorService : ISpecificService
        {
            /// <summary>
            /// One counter shared by all ShareCounter calls, unlike CreateCounter, which makes a
            /// new one per call.
            /// </summary>
            private readonly Counter sharedCounter = new Counter();

            public void Bind(IService service)
            {
                // Handlers are keyed by type name and by method name with parameter count; the
                // wrong-count test depends on that count.
                service.TryAddSpecificMethod(CalculatorType, new MethodSignature("Add", 2), request =>
                    Result(Int((int)request.Parameters[0].Value.Value + (int)request.Parameters[1].Value.Value)));
                service.TryAddSpecificMethod(CalculatorType, new MethodSignature("Divide", 2), request =>
                    Result(Int((int)request.Parameters[0].Value.Value / (int)request.Parameters[1].Value.Value)));
                service.TryAddSpecificMethod(CalculatorType, new MethodSignature("Echo", 1), request => Result(request.Parameters[0].Value));
                service.TryAddSpecificMethod(CalculatorType, new MethodSignature("CreateCounter", 0), request =>
                {
                    var counter = new Counter();
                    // Transient lifetime, so the client can later release this counter with
                    // DestroyObject.
                    return Result(new GenericValue(new Type(TypeKind.Reference, CounterType),
                        ObjectReferenceFactory.CreateLocalReference(CounterType, counter, counter, ObjectLifetime.Transient)));
                });
                service.TryAddSpecificMethod(CalculatorType, new MethodSignature("ShareCounter", 1), request =>
                    Result(new GenericValue(new Type(TypeKind.Reference, (string)request.Parameters[0].Value.Value),
                        ObjectReferenceFactory.CreateLocalReference((string)request.Parameters[0].Value.Value, sharedCounter, sharedCounter, ObjectLifetime.Transient))));
                service.TryAddSpecificMethod(CounterType, new MethodSignature("Next", 0), request =>
                    Result(Int(++((Counter)request.ExecutingObject.ObjectAccessor).Value)));
                // On subscription, attaches a delegate that forwards each result as one Int32
                // argument, and returns the action that detaches it.
                service.TryAddSpecificEvent(CalculatorType, "ResultChanged", EventMode.Asynchronous, (request, invoke) =>
                {
                    var calculator = (Calculator)request.ExecutingObject.ObjectAccessor;
                    Action<int> raise = result =>
                    {
                        var invocation = new EventInvocationRequest();
                        invocation.AddArgument(new EventArgument(Int(result)));
                        invoke(invocation);
                    };
                    calculator.ResultChanged += raise;
                    // The same captured raise instance is used, so -= removes exactly the delegate
                    // that += added.
                    return () => calculator.ResultChanged -= raise;
                });
            }

            private static CallResponse Result(GenericValue value) => new CallResponse { ReturnValue = value };
        }

        /// <summary>The client-side object of the calculator, as a generated proxy would be.</summary>
        private class CalculatorProxy
        {
            public CalculatorProxy(IClient client)
            {
                Client = client;
                // The proxy's own reference uses the proxy itself as accessor, with permanent
                // lifetime.
                LocalReference = ObjectReferenceFactory.CreateLocalReference(CalculatorType, this, this, ObjectLifetime.Permanent);
            }

            public IClient Client { get; }

            public ObjectReference LocalReference { get; }

            /// <summary>
            /// Each request carries a new local reference derived from LocalReference.
            /// </summary>
            public CallRequest Request(string methodName) =>
                new CallRequest { ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference), MethodName = methodName };

            public int Add(int a, int b) => Call("Add", a, b);

            public int Divide(int a, int b) => Call("Divide", a, b);

            /// <summary>
            /// Parameters are named a and b and sent in that order, matching the positional reads
            /// in the Add and Divide handlers.
            /// </summary>
            private int Call(string methodName, int a, int b)
            {
                var request = Request(methodName);
                request.AddParameter(new CallParameter("a", Int(a)));
                request.AddParameter(new CallParameter("b", Int(b)));
                return (int)Client.PerformCall(request).ReturnValue.Value;
            }
        }

        /// <summary>The client-side object of a transient counter.</summary>
        private class CounterProxy : IClientObject
        {
            private readonly IClient client;

            public CounterProxy(IClient client)
            {
                this.client = client;
                // Transient, matching the service-side counter that Destroy is meant to release.
                LocalReference = ObjectReferenceFactory.CreateLocalReference(CounterType, this, this, ObjectLifetime.Transient);
            }

            public ObjectReference LocalReference { get; }

            public int Next() =>
                (int)client.PerformCall(new CallRequest { ExecutingObject = ObjectReferenceFactory.CreateLocalReference(LocalReference), MethodName = "Next" }).ReturnValue.Value;

            /// <summary>
            /// Sends the destroy through this proxy's client; the service may release the object
            /// with a delay, which is why the lifetime tests poll.
            /// </summary>
            public void Destroy() => client.DestroyObject(ObjectReferenceFactory.CreateLocalReference(LocalReference));
        }
    }
}
