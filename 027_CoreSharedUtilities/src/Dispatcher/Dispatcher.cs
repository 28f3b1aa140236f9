/*
 * Runs queued delegates on one background thread, with one first-in, first-out queue per priority.
 * Invoke enqueues an item and blocks until it has run, then hands back its result or rethrows its
 * exception; Post enqueues and returns at once. Synchronous calls made from the dispatcher thread
 * itself run inline unless posted. ProcessQueue loops on DeQueue, which waits on the shared lock,
 * honours suspend requests and takes one item from the first non-empty queue. Failures go to
 * HandleError, which offers them to the static UnhandledException handlers and rethrows when none
 * marks them handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Process;


namespace Core.Shared.Utilities.Dispatcher
{
   public sealed class Dispatcher : DisposableObjectBase, IDispatcher
   {
      /// <summary>
      /// This caps each wait for work, so the loop rechecks StopProcessing and the suspend flag at
      /// least this often even when no pulse arrives.
      /// </summary>
      private const int HundredMs = 100;

      /// <summary>
      /// This event is static, so one handler sees failures from every dispatcher, and the tuple
      /// names the one that failed. Handlers run in order until one sets Handled.
      /// </summary>
      public static event Action<(IDispatcher, DispatcherException)> UnhandledException;

      /// <summary>
      /// Guards the queues and SuspendProcessing, and is the monitor that DeQueue waits on and
      /// Enqueue pulses.
      /// </summary>
      private object Synchronization { get; } = new object();

      private Dictionary<DispatcherPriority, Queue<DispatcherItem>> DispatcherItems { get; } = new Dictionary<DispatcherPriority, Queue<DispatcherItem>>();

      private Thread DispatcherThread { get; }

      private ManualResetEventSlim ThreadStarted { get; }

      private ManualResetEventSlim Suspended { get; }

      private bool SuspendProcessing { get; set; }

      private bool StopProcessing { get; set; }

      public string Id { get; }

      public string Name { get; }

      public int ThreadId => DispatcherThread.ManagedThreadId;

      public bool IsRunning => !IsDisposed && !StopProcessing && !SuspendProcessing;

      public Dispatcher(string id, string name)
      {
         Id = id;
         Name = name;

         // Only these four priorities have queues. Enqueueing or counting any other value makes
         // the dictionary indexer throw KeyNotFoundException.
         DispatcherItems.Add(DispatcherPriority.High, new Queue<DispatcherItem>());
         DispatcherItems.Add(DispatcherPriority.Normal, new Queue<DispatcherItem>());
         DispatcherItems.Add(DispatcherPriority.Low, new Queue<DispatcherItem>());
         DispatcherItems.Add(DispatcherPriority.Idle, new Queue<DispatcherItem>());

         ThreadStarted = new ManualResetEventSlim();
         Suspended = new ManualResetEventSlim();
         DispatcherThread = new Thread(ProcessQueue)
         {
            IsBackground = true,
            Name = name
         };

         // Blocks until the thread has entered ProcessQueue, so the thread is already running when
         // the constructor returns.
         Start();
      }

      protected override void Dispose(bool disposing)
      {
         if(IsDisposed)
         {
            return;
         }

         if(disposing)
         {
            // Stop joins the thread before the events are disposed, because the loop may still set
            // Suspended or wait on the lock until then.
            Stop();

            Suspended.Dispose();
            ThreadStarted.Dispose();
         }

         base.Dispose(disposing);
      }

      public int GetNumberOfQueuedDispatcherItems(
         DispatcherPriority priority = DispatcherPriority.Normal)
      {
         lock(Synchronization)
         {
            // Revoked items stay queued, so they are still counted here.
            return DispatcherItems[priority].Count;
         }
      }

      public TResult Invoke<TResult>(
         Func<TResult> function,
         DispatcherPriority priority = DispatcherPriority.Normal,
         string context = "")
      {
         // After disposal nothing runs and default(TResult) is returned, for example 0 for int or
         // null for a reference type.
         if(IsDisposed)
         {
            return default(TResult);
         }

         // The event lives only for this call. At shutdown ProcessQueue runs any leftover
         // non-posted items, so this wait still ends.
         using(var dispatcherItemInvoked = new ManualResetEventSlim())
         {
            var dispatcherItem = new FunctionDispatcherItem<TResult>(
               function,
               priority,
               context,
               false,
               dispatcherItemInvoked);

            Enqueue(dispatcherItem);

            // No time-out, otherwise some stuff can be left over and this can cause problems later on.
            dispatcherItem.WaitForInvoked();

            // The item caught the exception on the dispatcher thread. HandleError rethrows it here
            // on the calling thread unless a handler marks it handled; in that case Result is
            // default.
            if(dispatcherItem.HasError)
            {
               HandleError(dispatcherItem);
            }

            return dispatcherItem.Result;
         }
      }

      public void Invoke(
         Action action,
         DispatcherPriority priority = DispatcherPriority.Normal,
         string context = "")
      {
         if(IsDisposed)
         {
            return;
         }

         using(var dispatcherItemInvoked = new ManualResetEventSlim())
         {
            var dispatcherItem = new ActionDispatcherItem(action, priority, context, false, dispatcherItemInvoked);

            Enqueue(dispatcherItem);

            // No time-out, otherwise some stuff can be left over and this can cause problems later on.
            dispatcherItem.WaitForInvoked();

            if(dispatcherItem.HasError)
            {
               HandleError(dispatcherItem);
            }
         }
      }

      public void Post(
         Action action,
         DispatcherPriority priority = DispatcherPriority.Normal,
         string context = "")
      {
         if(IsDisposed)
         {
            return;
         }

         // A post gets no event because nobody waits on it. Its errors are handled on the
         // dispatcher thread in Execute.
         var dispatcherItem = new ActionDispatcherItem(action, priority, context, true);

         Enqueue(dispatcherItem);
      }

      public void Revoke(string context)
      {
         lock(Synchronization)
         {
            // Matching items are marked cancelled, not removed. When dequeued they only set their
            // event. Invoke defaults context to "", so Revoke("") cancels every queued item that
            // was queued without a context.
            foreach(var kvp in DispatcherItems)
            {
               var revokedDispatcherItems = kvp.Value.Where(
                  dispatcherItem => !dispatcherItem.IsCancelled && dispatcherItem.Context == context).ToList();

               if(revokedDispatcherItems.Any())
               {
                  foreach(var revokedDispatcherItem in revokedDispatcherItems)
                  {
                     revokedDispatcherItem.Cancel();
                  }
               }
            }
         }
      }

      public void WaitForIdle()
      {
         // Sends an empty action at Idle priority and waits until the dispatcher thread reaches
         // it. On the dispatcher thread it runs inline at once.
         Invoke(() => { }, DispatcherPriority.Idle);
      }

      public bool AmIOnYourThread()
      {
         return ThreadUtils.AmIOnYourThread(DispatcherThread);
      }

      public void ThrowWhenIAmNotOnYourThread()
      {
         ThreadUtils.ThrowWhenIAmNotOnYourThread(DispatcherThread);
      }

      public void ThrowWhenIAmOnYourThread()
      {
         ThreadUtils.ThrowWhenIAmOnYourThread(DispatcherThread);
      }

      /// <summary>
      /// Blocks until the dispatcher thread sees the flag and sets Suspended. On the dispatcher
      /// thread itself it returns at once; the flag is seen after the current item.
      /// </summary>
      public void Suspend()
      {
         lock(Synchronization)
         {
            SuspendProcessing = true;
         }

         // If the thread is waiting for work, it sees the flag within HundredMs.
         if(!AmIOnYourThread())
         {
            Suspended.Wait();
         }
      }

      public void Resume()
      {
         lock(Synchronization)
         {
            // Clearing the flag and resetting Suspended together under the lock lets
            // DeQueuePriorityBased hand out items again on its next pass.
            SuspendProcessing = false;
            Suspended.Reset();
         }
      }

      private void Start()
      {
         DispatcherThread.Start();
         ThreadStarted.Wait();
      }

      private void Stop()
      {
         // The loop sees this flag after its current item, or after a wait of up to HundredMs. On
         // the dispatcher thread a Join would wait on itself, so Stop returns and the loop ends
         // after the current item.
         StopProcessing = true;

         if(AmIOnYourThread())
         {
            return;
         }

         DispatcherThread.Join();
      }

      private bool AreThereNoDispatcherItems()
      {
         var sum = DispatcherItems.Values.Sum(x => x.Count);

         return sum == 0;
      }

      private bool IsThereOnlyOneDispatcherItem()
      {
         // Enqueue calls this right after adding. A count of one means the queues were empty, the
         // only state in which DeQueue may be waiting.
         var sum = DispatcherItems.Values.Sum(x => x.Count);

         return sum == 1;
      }

      private void Enqueue(DispatcherItem dispatcherItem)
      {
         // Synchronous calls from the dispatcher thread run inline, because queueing and then
         // waiting on itself would never finish. Posts still go to the queue.
         if(Thread.CurrentThread.ManagedThreadId == DispatcherThread.ManagedThreadId && !dispatcherItem.IsPost)
         {
            Execute(dispatcherItem);
            return;
         }

         lock(Synchronization)
         {
            DispatcherItems[dispatcherItem.Priority].Enqueue(dispatcherItem);

            if(IsThereOnlyOneDispatcherItem())
            {
               Monitor.Pulse(Synchronization);
            }
         }
      }

      private DispatcherItem DeQueue()
      {
         DispatcherItem result = null;

         lock(Synchronization)
         {
            if(AreThereNoDispatcherItems())
            {
               // Releases the lock while waiting, and wakes on Enqueue's pulse or after HundredMs.
               Monitor.Wait(Synchronization, HundredMs);
            }

            // A pending suspend also enters DeQueuePriorityBased when the queues are empty, so
            // Suspended gets set even with no work.
            if(!AreThereNoDispatcherItems() || SuspendProcessing)
            {
               result = DeQueuePriorityBased();
            }
         }

         return result;
      }

      private DispatcherItem DeQueuePriorityBased()
      {
         // While suspended no item comes out, so queued work waits for Resume.
         if(Suspended.IsSet)
         {
            return null;
         }

         if(SuspendProcessing)
         {
            // Setting Suspended here, on the dispatcher thread between items, releases a caller
            // blocked in Suspend.
            Suspended.Set();
            return null;
         }

         // Queues are tried in ascending enum order of priority. LINQ runs lazily, so only the
         // first non-empty queue is dequeued and only one item is taken.
         return DispatcherItems
            .OrderBy(x => x.Key)
            .Where(kvp => kvp.Value.Count > 0)
            .Select(kvp => kvp.Value.Dequeue())
            .FirstOrDefault();
      }

      private void ProcessQueue()
      {
         ThreadStarted.Set();

         while(!StopProcessing)
         {
            var dequeued = DeQueue();
            if(dequeued == null)
            {
               continue;
            }

            Execute(dequeued);
         }

         List<DispatcherItem> remaining;
         lock(Synchronization)
         {
            // After the loop, non-posted items still queued are run so their Invoke callers stop
            // waiting; posted items are dropped. The list is copied under the lock and run outside
            // it.
            remaining = DispatcherItems.OrderBy(x => x.Key).SelectMany(x => x.Value).Where(x => !x.IsPost).ToList();
         }

         foreach(var dispatcherItem in remaining)
         {
            dispatcherItem.Invoke();
         }
      }

      private void Execute(DispatcherItem dispatcherItem)
      {
         dispatcherItem.Invoke();

         // Only a posted item's error is handled here. For Invoke, the waiting caller handles it
         // after the wait, so each error is handled once.
         if(!dispatcherItem.HasError || !dispatcherItem.IsPost)
         {
            return;
         }

         HandleError(dispatcherItem);
      }

      private void HandleError(DispatcherItem dispatcherItem)
      {
         var dispatcherException = new DispatcherException
         {
            DuringPost = dispatcherItem.IsPost,
            Exception = dispatcherItem.Exception
         };

         RaiseUnhandledException((this, dispatcherException));

         if(!dispatcherException.Handled)
         {
            // An unhandled error is thrown on the thread that called HandleError: the caller's
            // thread for Invoke, the dispatcher thread for Post.
            throw dispatcherItem.Exception;
         }
      }

      private static void RaiseUnhandledException((IDispatcher Dispatcher, DispatcherException Exception) args)
      {
         if(UnhandledException == null)
         {
            return;
         }

         foreach(var invocation in UnhandledException.GetInvocationList())
         {
            // All handlers share one DispatcherException, so the loop sees Handled as soon as any
            // handler sets it.
            invocation.DynamicInvoke(args);

            if(args.Exception.Handled)
            {
               break;
            }
         }
      }
   }
}
