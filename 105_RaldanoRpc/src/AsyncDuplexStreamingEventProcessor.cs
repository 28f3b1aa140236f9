/*
 * Turns blocking event invocations into messages over a gRPC duplex call and hands each caller its
 * matching response. InvokeSynchronously queues the request with a fresh guard and blocks on it.
 * WriteRequests takes one item at a time, records its guard in itemsInProcess by invocation ID and
 * writes the request. ReadResponses matches each reply by ID, stores it in responses and sets the
 * guard. A guard is also released without a response when Stop drains the queue, when a write
 * throws InvalidOperationException or when the response stream ends; the caller then receives a
 * response holding only its ID.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Nito.AsyncEx;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc.Grpc;

namespace Raldano.Rpc
{

	/// <summary>
	/// Sends event invocations over a gRPC duplex stream and waits for their responses.
	/// </summary>
	internal class AsyncDuplexStreamingEventProcessor
	{
		/// <summary>
		/// Per-invocation wait handle: IsSet is read and written only while LockObject is held, and
		/// once set it is never cleared.
		/// </summary>
		private class InvocationGuard
		{
			public object LockObject { get; private set; }

			public bool IsSet { get; set; }

			public InvocationGuard()
			{
				this.LockObject = new object();
				this.IsSet = false;
			}
		}

		private struct RequestItem
		{
			public Grpc.EventInvocationRequest request;

			public InvocationGuard guard;
		}

		/// <summary>
		/// Grpc duplex streaming call representing request/response pairs.
		/// </summary>
		private AsyncDuplexStreamingCall<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> grpcReverseEventStream;

		/// <summary>
		/// Performed requests.
		/// </summary>
		private readonly AsyncProducerConsumerQueue<RequestItem> requests;

		/// <summary>
		/// Processed responses.
		/// </summary>
		private readonly ConcurrentDictionary<uint, Grpc.EventInvocationResponse> responses;

		/// <summary>
		/// Items in process.
		/// </summary>
		private readonly ConcurrentDictionary<uint, InvocationGuard> itemsInProcess;

		private StreamTaskExecutor grpcStreamTaskExecutor;

		public AsyncDuplexStreamingEventProcessor(StreamTaskExecutor grpcStreamTaskExecutor)
		{
			this.grpcStreamTaskExecutor = grpcStreamTaskExecutor;
			this.requests = new AsyncProducerConsumerQueue<RequestItem>();
			this.responses = new ConcurrentDictionary<uint, Grpc.EventInvocationResponse>();
			this.itemsInProcess = new ConcurrentDictionary<uint, InvocationGuard>();
		}

		public void Start(AsyncDuplexStreamingCall<Grpc.EventInvocationRequest, Grpc.EventInvocationResponse> grpcReverseEventStream)
		{
			this.grpcReverseEventStream = grpcReverseEventStream;

			this.grpcStreamTaskExecutor.Add(WriteRequests);
			this.grpcStreamTaskExecutor.Add(ReadResponses);
		}

		public void Stop()
		{
			// After CompleteAdding, further Enqueue calls throw, and InvokeSynchronously reports
			// that as stopping.
			this.requests.CompleteAdding();

			// Drains only the items that WriteRequests has not yet taken and releases their
			// callers; items already written stay in itemsInProcess for ReadResponses.
			foreach (var requestItem in this.requests.GetConsumingEnumerable())
			{
				lock (requestItem.guard.LockObject)
				{
					requestItem.guard.IsSet = true;
					Monitor.Pulse(requestItem.guard.LockObject);
				}
			}
		}

		public Grpc.EventInvocationResponse InvokeSynchronously(Grpc.EventInvocationRequest request)
		{
			RequestItem requestItem = new RequestItem { request = request, guard = new InvocationGuard() };

			// The lock is taken before enqueueing, so any thread that sets the guard blocks until
			// this one is inside Monitor.Wait, and the pulse cannot be lost.
			lock (requestItem.guard.LockObject)
			{
				try
				{
					this.requests.Enqueue(requestItem);
				}
				catch (InvalidOperationException)
				{
					throw new InfrastructureException("Cannot invoke synchronous event when already stopping.");
				}

				// The flag, not the wakeup itself, decides when waiting ends.
				while (!requestItem.guard.IsSet)
				{
					Monitor.Wait(requestItem.guard.LockObject);
				}

				Grpc.EventInvocationResponse response;
				if (this.responses.TryRemove(request.EventInvocationId, out response))
				{
					return response;
				}

				// No stored response means the guard was released by Stop, a failed write or the
				// end of the response stream, so the caller gets an otherwise empty response
				// carrying only its ID.
				return new Grpc.EventInvocationResponse
				{
					EventInvocationId = request.EventInvocationId
				};
			}
		}

		private async Task WriteRequests(CancellationToken cancellationToken)
		{
			RequestItem requestItem = default(RequestItem);
			try
			{
				requestItem = await this.requests.DequeueAsync(cancellationToken);

				// The guard is recorded before the write, so a response that arrives immediately
				// can already be matched.
				this.itemsInProcess[requestItem.request.EventInvocationId] = requestItem.guard;

				this.grpcReverseEventStream.RequestStream.WriteAsync(requestItem.request).GetAwaiter().GetResult();
			}
			catch (InvalidOperationException)
			{
				// A null guard means DequeueAsync itself threw and left the default item, so there
				// is no caller to release.
				if (requestItem.guard != null)
				{
					InvocationGuard writtenGuard;
					this.itemsInProcess.TryRemove(requestItem.request.EventInvocationId, out writtenGuard);
					ReleaseGuard(requestItem.guard);
				}

				throw;
			}
		}

		private async Task ReadResponses(CancellationToken cancellationToken)
		{
			var moveNextResult = await this.grpcReverseEventStream.ResponseStream.MoveNext(cancellationToken);
			if (!moveNextResult)
			{
				// Releases every caller still waiting on a written request before the reader ends
				// with an exception.
				foreach (var invocationId in this.itemsInProcess.Keys)
				{
					InvocationGuard pendingGuard;
					if (this.itemsInProcess.TryRemove(invocationId, out pendingGuard) && pendingGuard != null)
					{
						ReleaseGuard(pendingGuard);
					}
				}

				throw new InvalidOperationException("The event invocation response stream has ended.");
			}

			Grpc.EventInvocationResponse response = this.grpcReverseEventStream.ResponseStream.Current;
			InvocationGuard invocationGuard;
			// A response whose ID was never recorded, or was already handled, is treated as an
			// error rather than ignored.
			if (!this.itemsInProcess.TryRemove(response.EventInvocationId, out invocationGuard) || invocationGuard == null)
			{
				throw new InfrastructureException(string.Format("Cannot process response for event invocation with unknown ID '{0}'.", response.EventInvocationId));
			}

			lock (invocationGuard.LockObject)
			{
				// The response is stored before IsSet is raised, both under the guard's lock, so
				// the woken caller's TryRemove finds it.
				this.responses[response.EventInvocationId] = response;
				invocationGuard.IsSet = true;
				Monitor.Pulse(invocationGuard.LockObject);
			}
		}

		private static void ReleaseGuard(InvocationGuard guard)
		{
			lock (guard.LockObject)
			{
				guard.IsSet = true;
				Monitor.Pulse(guard.LockObject);
			}
		}
	}
}
