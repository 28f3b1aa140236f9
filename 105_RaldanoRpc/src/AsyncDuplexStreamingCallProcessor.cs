/*
 * Turns a gRPC duplex call into a request-processing pipeline running in the reverse direction:
 * incoming messages arrive on the call's ResponseStream, and results go out on its RequestStream.
 * Start creates parallelProcessorsCount gears that share one lock and a ConcurrentQueue of
 * requests, then registers a reader and a writer with the stream task executor. The reader
 * enqueues each incoming request and pulses the shared lock. A gear dequeues the request, runs
 * performFunc and puts the result on an async response queue, which the writer drains onto the
 * stream. Start must run before any of these tasks, because they all use the call it stores.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Raldano.Rpc.Grpc;
using Grpc.Core;
using global::Nito.AsyncEx;

namespace Raldano.Rpc
{
	/// <summary>
	/// Processes calls received over a gRPC duplex stream using parallel gears.
	/// </summary>
	internal class AsyncDuplexStreamingCallProcessor<TRequest, TResponse>
	{
		/// <summary>
		/// Grpc duplex streaming call representing request/response pairs.
		/// </summary>
		private AsyncDuplexStreamingCall<TResponse, TRequest> grpcReverseCallStream;

		/// <summary>
		/// Gears processing results.
		/// </summary>
		private readonly Dictionary<int, Gear> processingGears;

		/// <summary>
		/// Performed requests.
		/// </summary>
		private readonly ConcurrentQueue<TRequest> requests;

		/// <summary>
		/// Processed responses.
		/// </summary>
		private readonly AsyncProducerConsumerQueue<TResponse> responses;

		/// <summary>
		/// ID of the task reading from the request stream.
		/// </summary>
		private int readFromRequestStreamId = -1;

		/// <summary>
		/// Synchronization object.
		/// </summary>
		private readonly object stateLock;

		private readonly StreamTaskExecutor grpcStreamTaskExecutor;
		private Func<TRequest, TResponse> performFunc;
		private int parallelProcessorsCount;
		private string threadName;

		public AsyncDuplexStreamingCallProcessor(StreamTaskExecutor grpcStreamTaskExecutor, int parallelProcessorsCount, Func<TRequest, TResponse> performFunc, string threadName)
		{
			this.grpcStreamTaskExecutor = grpcStreamTaskExecutor;
			this.parallelProcessorsCount = parallelProcessorsCount;
			this.performFunc = performFunc;
			this.threadName = threadName;
			this.processingGears = new Dictionary<int, Gear>();
			this.requests = new ConcurrentQueue<TRequest>();
			this.responses = new AsyncProducerConsumerQueue<TResponse>();
			this.stateLock = new object();
		}

		public void Start(AsyncDuplexStreamingCall<TResponse, TRequest> grpcReverseCallStream)
		{
			this.grpcReverseCallStream = grpcReverseCallStream;

			for (int i = 0; i < parallelProcessorsCount; i++)
			{
				// Every gear is given stateLock, which the reader pulses, together with a
				// condition that holds while the request queue is non-empty.
				this.processingGears[i] = new Gear(ProcessNextCall, () => !this.requests.IsEmpty, stateLock, null);
				this.processingGears[i].ThreadName = string.Format("{0}[{1}]", threadName, i);
				this.processingGears[i].Start();
			}

			this.readFromRequestStreamId = this.grpcStreamTaskExecutor.Add(ReadFromRequestStream);
			this.grpcStreamTaskExecutor.Add(WriteToResponseStream);
		}

		public void Stop()
		{
			for (int i = 0; i < parallelProcessorsCount; i++)
			{
				this.processingGears[i].Stop();
			}

			this.processingGears.Clear();
		}

		private async Task ReadFromRequestStream(CancellationToken cancellationToken)
		{
			// Reads a single message per invocation, so the stream is drained only by repeated
			// calls; the end of the incoming stream is reported as OperationCanceledException.
			var moveNextResult = await this.grpcReverseCallStream.ResponseStream.MoveNext(cancellationToken);
			if (moveNextResult)
			{
				lock (this.stateLock)
				{
					this.requests.Enqueue(this.grpcReverseCallStream.ResponseStream.Current);
					// Enqueue and pulse happen under the lock the gears share, so a woken gear
					// finds the request already in the queue.
					Monitor.PulseAll(this.stateLock);
				}
			}
			else
			{
				throw new OperationCanceledException();
			}
		}

		private async Task WriteToResponseStream(CancellationToken cancellationToken)
		{
			TResponse response = await responses.DequeueAsync(cancellationToken);

			// A null response is dequeued but not written.
			if (response != null)
			{
				await this.grpcReverseCallStream.RequestStream.WriteAsync(response);
			}
		}

		private void ProcessNextCall(object context)
		{
			TRequest request;
			// Several gears may wake for one request; those that lose the race find the queue
			// empty and return without doing anything.
			if (this.requests.TryDequeue(out request))
			{
				// Exceptions from performFunc are not caught here, and in that case no response is
				// enqueued for the request.
				var response = this.performFunc(request);

				this.responses.Enqueue(response);
			}
		}
	}
}
