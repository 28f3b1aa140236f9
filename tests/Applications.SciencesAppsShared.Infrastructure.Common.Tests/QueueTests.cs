/*
 * Checks two background runners. TaskQueue runs queued actions one after another, carries on past
 * a failing item, and reports that failure both through its TaskFailed event and once through
 * ThrowIfPreviousTaskFailed. BackgroundActionConsumer runs added actions in order, skipping null
 * ones, and then runs the final action given to Initialize. If an action fails, it ends instead
 * and WaitUntilFinished throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Applications.SciencesAppsShared.Infrastructure.Common.Tests
{
    public class QueueTests
    {
        [Fact]
        public void TheTaskQueueRunsItsWorkInOrderAndReportsAFailingItemOnce()
        {
            var queue = new TaskQueue(10);
            var done = new List<int>();
            var failures = new List<Exception>();
            queue.TaskFailed += failures.Add;
            var failure = new InvalidOperationException("second item fails");

            // The first item sleeps 50 ms. Item 1 still comes before item 3 in done, which shows
            // the items ran one after another.
            queue.Enqueue(() => { Thread.Sleep(50); done.Add(1); });
            queue.Enqueue(() => throw failure);
            queue.Enqueue(() => done.Add(3));

            // Wait returns true once all three items are finished within the timeout.
            Assert.True(queue.Wait(TimeSpan.FromSeconds(10)));
            Assert.True(queue.IsIdle());
            Assert.Equal(new[] { 1, 3 }, done);
            // The failing item is reported exactly once, and as the same exception object.
            Assert.Same(failure, Assert.Single(failures));
            Assert.Same(failure, Assert.Throws<InvalidOperationException>(() => queue.ThrowIfPreviousTaskFailed()));
            // The stored failure is cleared by the throw above, so this second call returns
            // normally.
            queue.ThrowIfPreviousTaskFailed();
        }

        [Fact]
        public void TheBackgroundConsumerRunsItsActionsInOrderThenTheFinalOne()
        {
            var done = new List<string>();
            using (var consumer = new BackgroundActionConsumer())
            {
                consumer.Initialize(() => done.Add("finished"));
                consumer.AddAction(() => { Thread.Sleep(50); done.Add("a"); });
                // A null action is accepted and skipped; only a and b are recorded.
                consumer.AddAction(null);
                consumer.AddAction(() => done.Add("b"));
                // CompleteAdding closes the input. WaitUntilFinished then blocks until the queued
                // actions and the final action have run.
                consumer.CompleteAdding();
                consumer.WaitUntilFinished();
            }

            Assert.Equal(new[] { "a", "b", "finished" }, done);
        }

        [Fact]
        public void AFailingBackgroundActionEndsTheConsumerWithoutTheFinalAction()
        {
            var done = new List<string>();
            using (var consumer = new BackgroundActionConsumer())
            {
                consumer.Initialize(() => done.Add("finished"));
                consumer.AddAction(() => throw new InvalidOperationException("fails"));
                consumer.AddAction(() => done.Add("after"));
                consumer.CompleteAdding();

                // The failure arrives wrapped in an AggregateException. Neither the later action
                // nor the final action runs, so done stays empty.
                var error = Assert.Throws<AggregateException>(() => consumer.WaitUntilFinished());
                Assert.IsType<InvalidOperationException>(error.InnerException);
            }

            Assert.Empty(done);
        }
    }
}
