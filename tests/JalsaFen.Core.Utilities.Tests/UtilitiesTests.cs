/*
 * Covers the utility building blocks: a dispose stack that undoes registrations in reverse, models
 * that cache computed properties, named events whose subscriptions are disposables, byte and time
 * formatters, a retry helper, result objects, and a priority dispatcher owned by a dispose stack.
 * Disposing the owning stack ends subscriptions and shuts the dispatcher down.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using JalsaFen.Core.Utilities.Dispatchers;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.Core.Utilities.Events;
using JalsaFen.Core.Utilities.Extensions;
using JalsaFen.Core.Utilities.Formatters;
using JalsaFen.Core.Utilities.Models;
using JalsaFen.Core.Utilities.Tasks;
using Xunit;

namespace JalsaFen.Core.Utilities.Tests
{
    public class UtilitiesTests
    {
        private sealed class CountingModel : CacheableModel
        {
            public int Computations { get; private set; }

            /// <summary>
            /// CacheProperty runs the lambda only on the first read, so Computations counts real
            /// computations.
            /// </summary>
            public int Value => CacheProperty(() => ++Computations);

            /// <summary>
            /// The lambda reads SelfReading while it is being computed, a re-entrant read that
            /// CacheProperty rejects.
            /// </summary>
            public int SelfReading => CacheProperty(() => SelfReading + 1);
        }

        [Fact]
        public void DisposeStackUndoesItsActionsLastPushedFirstAndOnlyOnce()
        {
            var undone = new List<string>();
            var stack = new DisposeStack();
            // This constructor registers the action on the stack itself, so no Push call is
            // needed.
            new DisposableAction(stack, () => undone.Add("first"));
            // On disposal the value from the first delegate is handed to the second, so "second"
            // is recorded; the second Dispose below finds nothing left to undo.
            stack.Push(new DisposableFunction<string>(() => "second", undone.Add));

            stack.Dispose();
            stack.Dispose();

            Assert.Equal(new[] { "second", "first" }, undone);
        }

        [Fact]
        public void DisposeStackRefusesItself()
        {
            var stack = new DisposeStack();

            Assert.Throws<InvalidOperationException>(() => stack.Push(stack));
        }

        [Fact]
        public void CacheableModelComputesOnceAndForgetsWhenDisposed()
        {
            var model = new CountingModel();

            Assert.Equal(1, model.Value);
            Assert.Equal(1, model.Value);
            // Reading a cached property from inside its own computation throws instead of
            // recursing.
            Assert.Throws<InvalidOperationException>(() => model.SelfReading);
            model.Dispose();
            Assert.Throws<ObjectDisposedException>(() => model.Value);
        }

        [Fact]
        public void AnAssociatedHandlerHearsTheEventUntilItsSubscriptionIsDisposed()
        {
            var received = new List<object>();
            Event<int> changed = "Changed";
            var stack = new DisposeStack();
            // One handler gets EventArgs wrapping the value and is tied to the stack; the other
            // gets the value directly with the sender, and its subscription is the returned
            // IDisposable.
            changed.Associate(stack, (EventHandler<Rendario.EventArgs<int>>)((sender, e) => received.Add(e.Data)));
            IDisposable senderSubscription = changed.Associate((EventHandler<int>)((sender, value) => received.Add(sender)));

            changed.Raise("source", 7);
            stack.Dispose();
            senderSubscription.Dispose();
            changed.Raise("source", 8);

            // Raise delivers 7 to the first handler and "source" as sender to the second; after
            // both subscriptions end, raising 8 reaches no one.
            Assert.Equal(new object[] { 7, "source" }, received);
            Assert.Equal(0, changed.HandlersCount);
        }

        [Fact]
        public void FormattersPickTheUnitThatFitsTheValue()
        {
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            // Invariant culture fixes "." as the decimal point so the expected strings do not
            // depend on the machine; finally restores the old culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("0 bytes", 0.Format());
                // 1536 / 1024 = 1.5, so bytes become KB with one decimal; 3 × 1024³ likewise gives
                // 3.0 GB.
                Assert.Equal("1.5 KB", 1536.Format());
                Assert.Equal("3.0 GB", (3L * 1024 * 1024 * 1024).Format());
                Assert.Throws<ArgumentOutOfRangeException>(() => (-1).Format());
                Assert.Equal("250.0000 ms", TimeSpan.FromMilliseconds(250).Format());
                Assert.Equal("1.50 minutes", TimeSpan.FromSeconds(90).Format());
                Assert.Equal("2.00 days", TimeSpan.FromDays(2).Format());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void RetryUntilStopsAtTheFirstSuccessOrAtTheTimeout()
        {
            int calls = 0;

            // The predicate counts its own calls and succeeds on the third, so RetryUntil stops
            // there and returns true well inside the five-second limit.
            Assert.True(calls.RetryUntil(_ => ++calls == 3, TimeSpan.FromSeconds(5)));
            Assert.Equal(3, calls);
            Assert.False(0.RetryUntil(_ => false, TimeSpan.FromMilliseconds(20)));
        }

        [Fact]
        public void AFailedResultCarriesItsMessageIntoATypedResult()
        {
            // The untyped failure converts to Result<int>, keeping Succeeded false and its
            // message.
            Result<int> typed = Result.Failed("no process");

            Assert.False(typed.Succeeded);
            Assert.Equal("no process", typed.Message);
            Assert.Equal(5, Result.Ok(5).Value);
        }

        [Fact]
        public void ADispatcherRunsWorkOnItsThreadByPriorityAndHandsBackResultsAndErrors()
        {
            var stack = new DisposeStack();
            var dispatcher = new Dispatcher(stack, "test", "Test dispatcher", ApartmentState.MTA);
            var order = new List<string>();
            var gate = new ManualResetEventSlim();

            // Blocks the dispatcher thread until gate is set, so the three posts below queue and
            // then run by priority.
            dispatcher.Post(() => gate.Wait(), DispatcherPriority.Normal);
            dispatcher.Post(() => order.Add("idle"), DispatcherPriority.ApplicationIdle);
            dispatcher.Post(() => order.Add("normal"), DispatcherPriority.Normal);
            dispatcher.Post(() => order.Add("high"), DispatcherPriority.High);
            gate.Set();
            // This Invoke queues at ApplicationIdle behind the idle item, so by the time it
            // returns all three items have run and order is safe to read.
            int threadId = dispatcher.Invoke(() => Thread.CurrentThread.ManagedThreadId, DispatcherPriority.ApplicationIdle);
            string posted = dispatcher.PostAsync(() => "async").Result;

            Assert.Equal(new[] { "high", "normal", "idle" }, order);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, threadId);
            Assert.Equal("async", posted);
            Assert.Throws<InvalidOperationException>(() => dispatcher.ThrowWhenIAmNotOnYourThread());
            Assert.Throws<FormatException>(() => dispatcher.Invoke(() => int.Parse("x")));
            stack.Dispose();
            Assert.Throws<ObjectDisposedException>(() => dispatcher.Post(() => { }, DispatcherPriority.Normal));
        }
    }
}
