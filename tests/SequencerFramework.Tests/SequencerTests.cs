using System;
using System.Collections.Generic;
using System.Threading;
using SequencerFramework;
using Xunit;

namespace SequencerFramework.Tests
{
    public class SequencerTests
    {
        private sealed class Log : ILogging
        {
            public readonly List<string> Lines = new List<string>();
            public void Information(string message) => Lines.Add(message);
            public void Error(string message) => Lines.Add("error: " + message);
        }

        private sealed class Reporting : IReporting
        {
        }

        private sealed class Step : ActivityBase
        {
            private readonly Action<CancellationToken> work;

            public Step(string id, Log log, Action<CancellationToken> work) : base(id, new Reporting(), log)
            {
                this.work = work;
            }

            protected override void OnExecute(CancellationToken cancellationToken) => work(cancellationToken);
        }

        private sealed class Take : ActivityBase, IRepeatableActivity<string>
        {
            private readonly Queue<string> queue;
            private readonly List<string> done;

            public Take(Log log, Queue<string> queue, List<string> done) : base("take", new Reporting(), log)
            {
                this.queue = queue;
                this.done = done;
            }

            public string RepeatParameter { get; set; }

            protected override void OnExecute(CancellationToken cancellationToken)
            {
                queue.Dequeue();
                done.Add(RepeatParameter);
            }
        }

        [Fact]
        public void WhileSequenceRunsItsStepsOnEachItemUntilTheInputIsEmpty()
        {
            var log = new Log();
            var queue = new Queue<string>(new[] { "a", "b", "c" });
            var done = new List<string>();
            var loop = new WhileSequenceActivity<string>(new Reporting(), log, () => queue.ToArray(),
                new IActivity[] { new Take(log, queue, done) });

            ActivityHelpers.ExecuteSequence(new IActivity[] { loop, new Step("after", log, _ => done.Add("after")) }, CancellationToken.None);

            Assert.Equal(new[] { "a", "b", "c", "after" }, done);
        }

        [Fact]
        public void BreakLeavesTheLoopAndTheSequenceGoesOn()
        {
            var log = new Log();
            int runs = 0;
            var loop = new WhileSequenceActivity<string>(new Reporting(), log, () => new[] { "always" },
                new IActivity[] { new Step("count", log, _ => { if (++runs == 2) throw new BreakSequenceException(); }) });
            bool after = false;

            ActivityHelpers.ExecuteSequence(new IActivity[] { loop, new Step("after", log, _ => after = true) }, CancellationToken.None);

            Assert.Equal(2, runs);
            Assert.True(after);
        }

        [Fact]
        public void CancellationSkipsTheRemainingActivities()
        {
            var log = new Log();
            var cancellation = new CancellationTokenSource();
            var done = new List<string>();
            var sequence = new IActivity[]
            {
                new Step("first", log, _ => { done.Add("first"); cancellation.Cancel(); }),
                new Step("second", log, _ => done.Add("second")),
            };

            ActivityHelpers.ExecuteSequence(sequence, cancellation.Token);

            Assert.Equal(new[] { "first" }, done);
        }

        [Fact]
        public void AFailingActivityEndsTheSequenceAndItsErrorPassesOut()
        {
            var log = new Log();
            bool after = false;
            var sequence = new IActivity[]
            {
                new Step("failing", log, _ => throw new InvalidOperationException("stage stuck")),
                new Step("after", log, _ => after = true),
            };

            var error = Assert.Throws<InvalidOperationException>(() => ActivityHelpers.ExecuteSequence(sequence, CancellationToken.None));

            Assert.Equal("stage stuck", error.Message);
            Assert.False(after);
        }
    }
}
