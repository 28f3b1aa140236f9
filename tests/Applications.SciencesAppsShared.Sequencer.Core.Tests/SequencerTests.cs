/*
 * Loads SequencerFrameworkModule into a fresh Unity container as the shell would. It then checks
 * the services the module registers and the recipe building blocks: sequences, conditional
 * branches, repeat and while loops, try/catch with a normal catch or a rethrow, break, and
 * cancellation. Small nested types supply the work. Step runs an action, Take records its repeat
 * item, Failing throws a given exception, Recorded counts runs, and ExecutionStatusView collects
 * states under a lock. The last two tests drive a pause task on a scheduler thread through
 * controllable, status and feedback services, and wrap failing tasks in catch and logging
 * activities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Applications.SciencesAppsShared.Infrastructure.Common;
using Applications.SciencesAppsShared.Sequencer.Core;
using Applications.SciencesAppsShared.Sequencer.Core.Flow;
using Applications.SciencesAppsShared.Sequencer.Core.New;
using Applications.SciencesAppsShared.SequencerFramework.Activity;
using Applications.SciencesAppsShared.SequencerFramework.Modules;
using Applications.SciencesAppsShared.SequencerFramework.Recipe;
using Applications.SciencesAppsShared.Tasks;
using Microsoft.Practices.Unity;
using Prism.Modularity;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Services;
using Rendario.Applications.Common.Tasks;
using Xunit;

namespace Applications.SciencesAppsShared.Sequencer.Core.Tests
{
    public class SequencerTests
    {
        // The shell's part: the container proxy and the status update service, then the module loaded on demand.
        private static IUnityContainer LoadSequencerFrameworkModule()
        {
            // Every test builds its own container, so singletons registered here are never shared
            // between tests.
            var container = new UnityContainer();
            container.RegisterType<IUnityContainerProxy, UnityContainerProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IStatusUpdateService, StatusUpdateService>(new ContainerControlledLifetimeManager());
            // The module is marked OnDemand, so Run alone does not load it; LoadModule does.
            var manager = new ModuleManager(new ModuleInitializer(new UnityServiceLocator(container)),
                new ModuleCatalog().AddModule(typeof(SequencerFrameworkModule), InitializationMode.OnDemand));
            manager.Run();
            manager.LoadModule(nameof(SequencerFrameworkModule));
            return container;
        }

        /// <summary>
        /// A step with a description posts it as a status message when it runs, and one with null
        /// posts nothing, as the expected messages below show. OnExecute only calls the given
        /// action.
        /// </summary>
        private sealed class Step : ActivityBase
        {
            private readonly Action work;

            public Step(string description, IStatusUpdateService statusUpdateService, Action work) : base("Step", statusUpdateService)
            {
                Description = description;
                this.work = work;
            }

            protected override void OnExecute(CancellationToken cancellationToken) => work();
        }

        /// <summary>
        /// Records the current item of its repeat loop, read from RepeatParameter.
        /// </summary>
        private sealed class Take : RepeatableActivityBase<int>
        {
            private readonly List<string> done;

            public Take(IStatusUpdateService statusUpdateService, List<string> done) : base("Take", statusUpdateService) => this.done = done;

            protected override void OnExecute(CancellationToken cancellationToken) => done.Add("item " + RepeatParameter);
        }

        /// <summary>
        /// The catch and logging activities name this task by its Description, "Stage move".
        /// </summary>
        [Description("Stage move")]
        private sealed class Failing : ITask
        {
            private readonly Exception error;

            public Failing(Exception error) => this.error = error;

            public void Execute() => throw error;
        }

        private sealed class Recorded : ITask
        {
            /// <summary>
            /// A public field, so tests can read how often the fallback ran.
            /// </summary>
            public int Runs;

            public void Execute() => Runs++;
        }

        private sealed class ExecutionStatusView : IExecutionStatus
        {
            /// <summary>
            /// The scheduler thread adds states while the test thread counts them, so both sides
            /// lock the list.
            /// </summary>
            public readonly List<ExecutionStatus> States = new List<ExecutionStatus>();

            public void SetState(ExecutionStatus executionStatus)
            {
                lock (States)
                {
                    States.Add(executionStatus);
                }
            }
        }

        [Fact]
        public void ModuleInitializeRegistersTheSequencerServicesAndTheyResolve()
        {
            var container = LoadSequencerFrameworkModule();

            Assert.IsType<CompositeActivityFactory>(container.Resolve<ICompositeActivityFactory>());
            // Two resolves give the same factory, so it is registered as a single instance.
            Assert.Same(container.Resolve<ICompositeActivityFactory>(), container.Resolve<ICompositeActivityFactory>());
            Assert.IsType<RecipeProvider>(container.Resolve<IRecipeProvider>());
            Assert.IsType<ActivityFactory>(container.Resolve<IActivityFactory<IRecipeExecutionContext, IFunctionalActivity>>());
            Assert.IsType<RecipeSequencerFactory>(container.Resolve<IRecipeSequencerFactory<IRecipeSequencer>>());
            Assert.IsType<Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.TaskFactory>(container.Resolve<ITaskFactory>());
            Assert.IsType<CopyGainReferenceTask>(container.Resolve<ICopyGainReferenceTask>());
            Assert.IsType<SequencerFramework.Wrappers.Logging>(container.Resolve<global::SequencerFramework.ILogging>());
            Assert.IsType<Reporting>(container.Resolve<global::SequencerFramework.IReporting>());
            var services = container.Resolve<IServiceProvider>();
            // The IServiceProvider from the container hands out the same status service instance.
            Assert.Same(container.Resolve<IStatusUpdateService>(), services.GetService(typeof(IStatusUpdateService)));
        }

        [Fact]
        public void RecipeOfSequenceBranchRepeatAndTryCatchRunsInOrderAndReportsProgressAndFeedback()
        {
            var container = LoadSequencerFrameworkModule();
            var status = container.Resolve<IStatusUpdateService>();
            var posted = new List<string>();
            status.StatusUpdatePosted += (s, e) => posted.Add(e.Message);
            var done = new List<string>();
            var first = new Step("Preparing", status, () => done.Add("prepare"));
            var progress = new List<ActivityStatus>();
            // Only the first step's status changes are recorded: IsRunning, then Completed.
            first.OnActivityStatusChanged += (s, e) => progress.Add(e);

            // Run order: prepare. The condition then sees done.Count == 1 and takes the true
            // branch. The repeat loop runs Take for 1 and then 2. In the try block Acquiring
            // throws, so the step after it is skipped and the catch adds recover. finish runs
            // last.
            var recipe = SequenceBuilder.CreateNewSequence(container.Resolve<ICompositeActivityFactory>())
                .AddActivity(first)
                .AddConditionalSequence().SetTrueConditionDescription("Grid is loaded").WithCondition(() => done.Count == 1)
                    .WhenTrue(new Step(null, status, () => done.Add("loaded"))).WhenFalse(new Step(null, status, () => done.Add("not loaded")))
                    .BuildConditionalSequence()
                .AddRepeatSequence<int>().WithItemsToEnumerate(() => new[] { 1, 2 })
                    .WithSequenceToRepeat(new IActivity[] { new Take(status, done) }).BuildRepeatSequence()
                .AddTryCatchSequence()
                    .WithTrySequence(new IActivity[] { new Step("Acquiring", status, () => throw new InvalidOperationException("no beam")), new Step(null, status, () => done.Add("skipped")) })
                    .WithNormalCatchSequence(new IActivity[] { new Step("Recovering", status, () => done.Add("recover")) }).BuildTryCatchSequence()
                .AddActivity(new Step(null, status, () => done.Add("finish")))
                .BuildSequence();

            ActivityHelpers.ExecuteSequence(new List<IActivity>(recipe), CancellationToken.None);

            Assert.Equal(new[] { "prepare", "loaded", "item 1", "item 2", "recover", "finish" }, done);
            Assert.Equal("IsRunning Completed", string.Join(" ", progress));
            // Messages come from steps with a description and from the condition's true
            // description when that branch runs. Acquiring posts its message before it throws.
            Assert.Equal(new[] { "Preparing", "Grid is loaded", "Acquiring", "Recovering" }, posted);
        }

        [Fact]
        public void RethrowInANormalCatchSequenceThrowsTheCaughtException()
        {
            var container = LoadSequencerFrameworkModule();
            var factory = container.Resolve<ICompositeActivityFactory>();
            var status = container.Resolve<IStatusUpdateService>();
            var recipe = SequenceBuilder.CreateNewSequence(factory)
                .AddTryCatchSequence()
                    .WithTrySequence(new IActivity[] { new Step("Acquiring", status, () => throw new InvalidOperationException("no beam")) })
                    .WithNormalCatchSequence(new List<IActivity>(SequenceBuilder.CreateNewSequence(factory).AddRethrowActivity().SetDescription("Giving up").BuildRethrowActivity().BuildSequence())).BuildTryCatchSequence()
                .BuildSequence();

            // The rethrow sends out the caught exception itself, with its message, not a wrapper.
            Assert.Equal("no beam", Assert.Throws<InvalidOperationException>(() => ActivityHelpers.ExecuteSequence(new List<IActivity>(recipe), CancellationToken.None)).Message);
        }

        [Fact]
        public void WhileLoopEndsOnEmptyInputOrABreakAndCancellationSkipsTheRestOfTheRecipe()
        {
            var container = LoadSequencerFrameworkModule();
            var status = container.Resolve<IStatusUpdateService>();
            var factory = container.Resolve<ICompositeActivityFactory>();
            var queue = new Queue<string>(new[] { "a", "b" });
            var done = new List<string>();
            var runs = 0;
            var cancellation = new CancellationTokenSource();

            // The first loop reads its items from the queue each round, and each pass dequeues
            // one. It ends once a and b are taken and the input is empty.
            var recipe = SequenceBuilder.CreateNewSequence(factory)
                .AddWhileSequence<string>().WithItemsToEnumerate(() => queue.ToArray())
                    .WithSequenceToRepeat(new IActivity[] { new Step(null, status, () => done.Add(queue.Dequeue())) }).BuildRepeatSequence()
                .AddWhileSequence<string>().WithItemsToEnumerate(() => new[] { "always" })
                    .WithSequenceToRepeat(new IActivity[] { new Step(null, status, () => runs++), factory.CreateBreakActivity(() => runs == 2) }).BuildRepeatSequence()
                .AddActivity(new Step(null, status, cancellation.Cancel))
                .AddActivity(new Step(null, status, () => done.Add("after cancel")))
                .BuildSequence();

            ActivityHelpers.ExecuteSequence(new List<IActivity>(recipe), cancellation.Token);

            Assert.Equal(new[] { "a", "b" }, done);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void WhileLoopOverNumbersEndsWhenTheInputRunsOut()
        {
            var container = LoadSequencerFrameworkModule();
            var status = container.Resolve<IStatusUpdateService>();
            var queue = new Queue<int>(new[] { 1, 2 });
            var done = new List<int>();

            var recipe = SequenceBuilder.CreateNewSequence(container.Resolve<ICompositeActivityFactory>())
                .AddWhileSequence<int>().WithItemsToEnumerate(() => queue.ToArray())
                    .WithSequenceToRepeat(new IActivity[] { new Step(null, status, () => done.Add(queue.Dequeue())) }).BuildRepeatSequence()
                .BuildSequence();

            ActivityHelpers.ExecuteSequence(new List<IActivity>(recipe), CancellationToken.None);

            // Same ending rule with int items: two dequeues empty the input.
            Assert.Equal(new[] { 1, 2 }, done);
        }

        [Fact]
        public void RunningTaskIsPausedResumedAndStoppedThroughTheControllableToken()
        {
            var status = LoadSequencerFrameworkModule().Resolve<IStatusUpdateService>();
            var notifications = new List<string>();
            status.MessageReported += (s, e) => notifications.Add(e.Message);
            // The controllable service watches this token. Resume and Stop, called on the test
            // thread, steer the task running on the scheduler.
            var token = new ControllableToken();
            var view = new ExecutionStatusView();
            var task = new PauseTask { Message = "Check the grid" };
            // The sequence service wraps the task in three services: control through the token,
            // state reports into view, and feedback messages through the status service.
            var run = new ServiceActivity(task, new SequenceService(new List<ITaskService>
            {
                new ControllableTaskService(task, new ControllableService(token)),
                new ExposeControllableStatusService(task, view),
                new FeedbackTaskService(task, status),
            }));
            var scheduler = new NewTaskScheduler();

            // Waits up to ten seconds for the given number of states. A timeout does not fail by
            // itself; the later assertions do.
            void WaitFor(int count)
            {
                SpinWait.SpinUntil(() => { lock (view.States) { return view.States.Count >= count; } }, 10000);
            }

            var resumed = scheduler.Schedule(run.Execute);
            // Running and Paused mean the task is now waiting on the token.
            WaitFor(2);
            token.Resume();
            Assert.True(resumed.Wait(10000));

            var stopped = scheduler.Schedule(run.Execute);
            // Five states: the first run's Running, Paused and Running, plus Running and Paused of
            // the second run.
            WaitFor(5);
            token.Stop();
            // Stop ends the paused run with TaskStoppedException, which the task's Wait wraps in
            // AggregateException.
            var error = Assert.Throws<AggregateException>(() => stopped.Wait(10000));

            Assert.IsType<TaskStoppedException>(error.InnerException);
            Assert.Equal("Running Paused Running Running Paused Stopping", string.Join(" ", view.States));
            // The pause message is reported once per pause.
            Assert.Equal(new[] { "Check the grid", "Check the grid" }, notifications);
            token.Resume();
            // Resuming after the stop adds no state, so the count stays at six.
            Assert.Equal(6, view.States.Count);
        }

        [Fact]
        public void FailingActivityIsCaughtOrLoggedAndAStopPassesThrough()
        {
            var status = LoadSequencerFrameworkModule().Resolve<IStatusUpdateService>();
            var names = new ActivityNameResolver();
            var caught = new List<string>();
            var fallback = new Recorded();

            // TryCatchActivity catches the failure, runs the fallback once, and afterwards exposes
            // the fallback as its Activity.
            var tryCatch = new TryCatchActivity(new Failing(new TaskFailedException("stuck")), names, fallback, caught.Add);
            tryCatch.Execute();
            Assert.Equal(1, fallback.Runs);
            Assert.Same(fallback, tryCatch.Activity);

            var logged = new LogExceptionsExceptTaskStoppedActivity(new Failing(new TaskFailedException("stuck")), names, status, caught.Add);
            // The logging wrapper lets a TaskFailedException out to the caller.
            Assert.Throws<TaskFailedException>(() => logged.Execute());
            var stop = new LogExceptionsExceptTaskStoppedActivity(new Failing(new TaskStoppedException()), names, status, caught.Add);
            Assert.Throws<TaskStoppedException>(() => stop.Execute());
            var stopThroughCatch = new TryCatchAllExceptTaskStoppedActivity(new Failing(new TaskStoppedException()), names, fallback, caught.Add);
            // TaskStoppedException passes through both wrappers, and the fallback is not run for
            // it.
            Assert.Throws<TaskStoppedException>(() => stopThroughCatch.Execute());

            // Four activities ran, but the callback received two messages, both starting with
            // Failing's Description.
            Assert.Equal(new[] { "Stage move", "Stage move failed: stuck" }, caught);
            Assert.Equal(1, fallback.Runs);
        }
    }
}
