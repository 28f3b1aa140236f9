/*
 * Keeps a list of async steps and runs each in its own thread-pool loop that repeats it until the
 * shared token is cancelled or the step throws. Steps added before Start wait for it; steps added
 * later start at once. Stop cancels the one token source, so any loop started afterwards exits at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace Raldano.Rpc.Grpc
{
    /// <summary>
    /// Runs the read and write steps of a channel's reverse streams. Each added step is run again
    /// and again until the executor stops or the step fails (its stream has ended).
    /// </summary>
    internal class StreamTaskExecutor
    {
        private readonly object stateLock = new object();
        private readonly List<Func<CancellationToken, Task>> steps = new List<Func<CancellationToken, Task>>();
        private readonly List<Task> loops = new List<Task>();
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private bool isStarted;

        public StreamTaskExecutor(string threadName, string sessionId)
        {
            ThreadName = threadName;
            SessionId = sessionId;
        }

        public string ThreadName { get; }

        public string SessionId { get; }

        public IService Service { get; set; }

        public int Add(Func<CancellationToken, Task> step)
        {
            lock (stateLock)
            {
                steps.Add(step);
                // Because Start sets isStarted under this lock, a step racing with Start is looped
                // either here or by Start, not both.
                if (isStarted)
                {
                    loops.Add(RunLoop(step));
                }
                // The index is the step's position in the order added: the third Add returns 2.
                return steps.Count - 1;
            }
        }

        public void Start()
        {
            lock (stateLock)
            {
                isStarted = true;
                foreach (var step in steps)
                {
                    loops.Add(RunLoop(step));
                }
            }
        }

        public void Stop()
        {
            cancellationTokenSource.Cancel();
            Task[] running;
            lock (stateLock)
            {
                // Snapshot under the lock and wait outside it, so Add is not blocked; after 5
                // seconds Stop returns even if loops still run.
                running = loops.ToArray();
            }
            Task.WaitAll(running, TimeSpan.FromSeconds(5));
        }

        private Task RunLoop(Func<CancellationToken, Task> step)
        {
            var token = cancellationTokenSource.Token;
            return Task.Run(async () =>
            {
                // Cancellation and the two stream-end exceptions end only this loop, quietly; any
                // other exception faults its task.
                try
                {
                    while (!token.IsCancellationRequested)
                    {
                        await step(token);
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (RpcException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            });
        }
    }
}
