using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Nito.AsyncEx;
using Nito.AsyncEx.Synchronous;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a continuous task processor configured synchronously or asynchronously.
    /// </summary>
    internal class ContinuousTaskProcessor : IContinuousTaskProcessor
    {
        /// <summary>
        /// Holds the degree of parallelism.
        /// </summary>
        private readonly int degreeOfParallelism;

        /// <summary>
        /// Specifies if processing of synchronous tasks is enabled.
        /// </summary>
        private readonly bool enableSynchronousTaskProcessing;

        /// <summary>
        /// Holds an identification text used to name the threads that will be hosting synchronous task execution.
        /// </summary>
        private readonly string threadNameBase;

        /// <summary>
        /// Indicates if the processor is currently stopped.
        /// </summary>
        private bool isStopped;

        /// <summary>
        /// Holds the cancellation token source.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Holds the task context shared by all processing threads.
        /// </summary>
        private readonly ContinuousTaskContext sharedTaskContext;

        /// <summary>
        /// Holds the continuous task.
        /// </summary>
        private IContinuousTask task;

        /// <summary>
        /// Holds the main task processors.
        /// </summary>
        private readonly List<Task> mainTaskProcessors;

        /// <summary>
        /// Holds the synchronous task processor.
        /// </summary>
        private readonly SynchronousTaskProcessor synchronousTaskProcessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousTaskProcessor"/> class.
        /// </summary>
        /// <param name="degreeOfParallelism">The number of tasks that can be executed in parallel.</param>
        /// <param name="enableSynchronousTaskProcessing">Specifies if processing of synchronous tasks is enabled.</param>
        /// <param name="threadNameBase">An identification text used to name the threads that will be hosting synchronous task execution.</param>
        public ContinuousTaskProcessor(int degreeOfParallelism, bool enableSynchronousTaskProcessing, string threadNameBase)
        {
            this.degreeOfParallelism = degreeOfParallelism;
            this.enableSynchronousTaskProcessing = enableSynchronousTaskProcessing;
            this.threadNameBase = threadNameBase;
            this.cancellationTokenSource = new CancellationTokenSource();
            this.sharedTaskContext = new ContinuousTaskContext(this);
            this.mainTaskProcessors = new List<Task>();

            if (enableSynchronousTaskProcessing)
            {
                // Gets the same thread count as the main loops so every loop can have a
                // synchronous call in progress at once.
                this.synchronousTaskProcessor = new SynchronousTaskProcessor(degreeOfParallelism, threadNameBase);
            }
        }

        /// <summary>
        /// Starts the processor.
        /// </summary>
        public void Start()
        {
            // Start main task threads
            for (int i = 0; i < degreeOfParallelism; i++)
            {
                // Each loop runs the single continuous task; Start must follow AddContinuousTask
                // or the loop dereferences a null task.
                var mainTaskProcessor = Task.Run(() => ProcessTasksAsync());
                mainTaskProcessors.Add(mainTaskProcessor);
            }

            if (enableSynchronousTaskProcessing)
            {
                synchronousTaskProcessor.Start();
            }
        }

        /// <summary>
        /// Stops the processor.
        /// </summary>
        public void Stop()
        {
            // The flag is set before cancelling so a loop that finishes its current iteration
            // normally still sees it and exits.
            this.isStopped = true;
            this.cancellationTokenSource.Cancel();

            for (int i = 0; i < mainTaskProcessors.Count; i++)
            {
                // Waits for every loop and rethrows the first unexpected exception a loop ended
                // with, unwrapped.
                mainTaskProcessors[i].WaitAndUnwrapException();
            }

            if (enableSynchronousTaskProcessing)
            {
                // Stopped after the main loops so no loop can still be submitting synchronous work
                // to it.
                this.synchronousTaskProcessor.Stop();
            }
        }

        /// <summary>
        /// Adds a continuous task to this processor.
        /// Continuous tasks are executed until this processor is stopped by calling the <see cref="Stop"/> method.
        /// </summary>
        /// <param name="innerTaskGenerator">Generates the task to be processed. The returning tasks represent units of work.</param>
        public void AddContinuousTask(Func<IContinuousTaskContext, Task> innerTaskGenerator)
        {
            if (task != null)
            {
                // Only one task is supported: every loop runs the same generator against the
                // shared context.
                throw new NotSupportedException("Cannot add continuous task because the current implementation only supports one task per processor.");
            }

            task = new ContinuousTask(innerTaskGenerator);
        }

        /// <summary>
        /// Processes the continuous tasks until the class is notified to be disposed.
        /// </summary>
        private async Task ProcessTasksAsync()
        {
            // Runs the generator again after every completed unit of work until Stop sets
            // isStopped; a completed iteration never ends the loop on its own.
            do
            {
                try
                {
                    await task.InnerTaskGenerator(this.sharedTaskContext);
                }
                catch (OperationCanceledException) // Its impossible to differentiate between a task cancellation and processor cancellation at this level.
                {
                    // The continuous task has been cancelled by this processor. This is normal if the processor has just been stopped.
                    break;
                }
                catch (AggregateException ex)
                {
                    // The continuous task has been cancelled by this processor. This is normal if the processor has just been stopped.
                    // But AggregateException is generated by the asynchronous queues.
                    foreach (var innerException in ex.Flatten().InnerExceptions)
                    {
                        // Only the first flattened inner exception is inspected: a cancellation
                        // ends the foreach and the loop then re-checks isStopped; anything else is
                        // rethrown.
                        if (innerException is OperationCanceledException)
                        {
                            // Safe to assume that task has being cancelled because of the processor.
                            break;
                        }

                        // Rethrows the whole AggregateException, which ends this loop and surfaces
                        // from Stop.
                        throw;
                    }
                }
            }
            while (!isStopped);
        }

        /// <summary>
        /// Represents a continuous task.
        /// </summary>
        private class ContinuousTask : IContinuousTask
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ContinuousTask"/> class.
            /// </summary>
            /// <param name="innerTaskGenerator">Generates the the inner task to be processed.</param>
            public ContinuousTask(Func<IContinuousTaskContext, Task> innerTaskGenerator)
            {
                InnerTaskGenerator = innerTaskGenerator;
            }

            /// <summary>
            /// Gets the method that is able to generate the inner task to be processed.
            /// </summary>
            public Func<IContinuousTaskContext, Task> InnerTaskGenerator { get; }
        }

        /// <summary>
        /// Holds the context of a continuous task.
        /// </summary>
        private class ContinuousTaskContext : IContinuousTaskContext
        {
            /// <summary>
            /// Holds the owner processor.
            /// </summary>
            private ContinuousTaskProcessor processor;

            /// <summary>
            /// Initializes a new instance of the <see cref="ContinuousTaskContext"/> class.
            /// </summary>
            /// <param name="processor">The owner processor.</param>
            public ContinuousTaskContext(ContinuousTaskProcessor processor)
            {
                this.processor = processor;
            }

            /// <summary>
            /// Gets the cancellation token used to cancel the task.
            /// </summary>
            public CancellationToken CancellationToken => this.processor.cancellationTokenSource.Token;

            /// <summary>
            /// Runs a synchronous task in the context of an asynchronous continuous task.
            /// </summary>
            /// <typeparam name="TResult">Specifies the synchronous task result type.</typeparam>
            /// <param name="innerTask">The task to be executed synchronously.</param>
            /// <returns>The result of the task.</returns>
            /// <exception cref="OperationCanceledException">
            /// If the continuous task or cancelled because the processor is being stopped. This exception can be cathed by the task processor.
            /// </exception>
            public async Task<TResult> RunSynchronousTaskAsync<TResult>(Func<TResult> innerTask)
            {
                // Null when the processor was built with synchronous processing disabled.
                if (processor.synchronousTaskProcessor == null)
                {
                    throw new InvalidOperationException("Cannot execute synchronous task because no processor is available.");
                }

                return await processor.synchronousTaskProcessor.RunSynchronousTaskAsync(innerTask);
            }
        }

        /// <summary>
        /// Represents a continuous task.
        /// </summary>
        private interface IContinuousTask
        {
            /// <summary>
            /// Gets the method that is able to generate the inner task to be processed.
            /// </summary>
            Func<IContinuousTaskContext, Task> InnerTaskGenerator { get; }
        }
    }
}
