/*
 * Tests the Prism behaviour that the application relies on: DelegateCommand gating and change
 * notification, and on-demand module loading in dependency order through a Unity container. It
 * also covers InteractionRequest handing its context and callback to the handler, and region
 * creation through adapter mappings. In the region test, each Panel has its own ElementContext,
 * and each view records the synchronization context that was current when it was built. This lets
 * the test see in which element's context Prism created the views.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Modularity;
using Prism.Regions;
using Xunit;

namespace Prism.Tests
{
    public class PrismTests
    {
        [Fact]
        public void CommandIsGatedByItsPredicateAndTellsWhenItMayChange()
        {
            var allowed = false;
            var runs = 0;
            var changes = 0;
            // The action counts runs, and the predicate reads allowed, which the test later flips.
            var command = new DelegateCommand(() => runs++, () => allowed);
            command.CanExecuteChanged += (s, e) => changes++;

            Assert.False(((ICommand)command).CanExecute(null));
            allowed = true;
            // Changing the captured flag does not notify anyone by itself; RaiseCanExecuteChanged
            // fires the event once.
            command.RaiseCanExecuteChanged();
            Assert.Equal(1, changes);
            Assert.True(((ICommand)command).CanExecute(null));
            ((ICommand)command).Execute(null);
            Assert.Equal(1, runs);
        }

        /// <summary>
        /// Each module records its name in the shared log when it is initialised, so the log shows
        /// the initialisation order.
        /// </summary>
        public class Infrastructure : IModule
        {
            private readonly List<string> log;
            public Infrastructure(List<string> log) { this.log = log; }
            public void Initialize() => log.Add(nameof(Infrastructure));
        }

        public class General : IModule
        {
            private readonly List<string> log;
            public General(List<string> log) { this.log = log; }
            public void Initialize() => log.Add(nameof(General));
        }

        public class Atlas : IModule
        {
            private readonly List<string> log;
            public Atlas(List<string> log) { this.log = log; }
            public void Initialize() => log.Add(nameof(Atlas));
        }

        [Fact]
        public void OnDemandModuleLoadsAfterItsDependenciesAndEachModuleOnce()
        {
            var log = new List<string>();
            var container = new UnityContainer();
            // The list is registered as an instance so that the container passes the same list
            // into each module's constructor.
            container.RegisterInstance(log);
            // Atlas depends on Infrastructure and General, and General depends on Infrastructure.
            // Both of these are on demand, while Infrastructure uses the catalog's default mode.
            var catalog = new ModuleCatalog()
                .AddModule(typeof(Atlas), InitializationMode.OnDemand, nameof(Infrastructure), nameof(General))
                .AddModule(typeof(General), InitializationMode.OnDemand, nameof(Infrastructure))
                .AddModule(typeof(Infrastructure));
            var manager = new ModuleManager(new ModuleInitializer(new UnityServiceLocator(container)), catalog);

            // Run initialises only Infrastructure, and the on-demand modules wait.
            manager.Run();
            Assert.Equal(new[] { nameof(Infrastructure) }, log);
            // Loading Atlas first brings in General and then Atlas. The later request for General
            // adds nothing, so each name appears only once.
            manager.LoadModule(nameof(Atlas));
            manager.LoadModule(nameof(General));
            Assert.Equal(new[] { nameof(Infrastructure), nameof(General), nameof(Atlas) }, log);
            // A name that is not in the catalog throws.
            Assert.Throws<InvalidOperationException>(() => manager.LoadModule("Missing"));
        }

        [Fact]
        public void InteractionRequestReachesItsHandlerAndCallback()
        {
            var request = new InteractionRequest<Confirmation>();
            // The handler marks the context as confirmed and calls the callback at once.
            request.Raised += (s, e) =>
            {
                ((Confirmation)e.Context).Confirmed = true;
                e.Callback();
            };
            var confirmation = new Confirmation { Title = "Reset" };
            Confirmation answered = null;

            request.Raise(confirmation, c => answered = c);

            // The callback receives the same confirmation object that was raised.
            Assert.Same(confirmation, answered);
            Assert.True(answered.Confirmed);
        }

        // An element of the shell with the context of its thread; its region adapter keeps it showing the region's views.
        public class Panel
        {
            /// <summary>
            /// Each panel gets its own context, so views created for different panels can be told
            /// apart by reference.
            /// </summary>
            public SynchronizationContext Context { get; } = new ElementContext();

            public List<object> Children { get; } = new List<object>();
        }

        /// <summary>
        /// Has no members; it exists only as a subtype of Panel.
        /// </summary>
        public class DockPanel : Panel
        {
        }

        public class PanelRegionAdapter : IRegionAdapter
        {
            public IRegion Initialize(object regionTarget, string regionName)
            {
                var panel = (Panel)regionTarget;
                // The region takes the panel's context, and every view added to the region is
                // appended to the panel's Children.
                var region = new Region { Name = regionName, SynchronizationContext = panel.Context };
                ((INotifyCollectionChanged)region.Views).CollectionChanged += (s, e) => panel.Children.AddRange(e.NewItems.Cast<object>());
                return region;
            }
        }

        // Runs what is sent to it as the current context, as a dispatcher runs it on its thread.
        public class ElementContext : SynchronizationContext
        {
            /// <summary>
            /// The previous context is restored in finally, so an exception from the callback does
            /// not leave this context installed.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                var previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    d(state);
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }
        }

        public class TasksView
        {
            /// <summary>
            /// Captured when the view is constructed, recording the context that its creator ran
            /// in.
            /// </summary>
            public SynchronizationContext CreatedIn { get; } = SynchronizationContext.Current;
        }

        /// <summary>
        /// A separate type so that the second registration can be told apart in Children.
        /// </summary>
        public class TaskItemView : TasksView
        {
        }

        [Fact]
        public void RegisteredViewsAreCreatedInTheContextOfTheElementWhoseRegionItsMappedAdapterMade()
        {
            var container = new UnityContainer();
            var mappings = new RegionAdapterMappings();
            mappings.RegisterMapping(typeof(Panel), new PanelRegionAdapter());
            container.RegisterInstance(mappings);
            var regionManager = new RegionManager(new UnityServiceLocator(container));
            var panel = new DockPanel();

            // The view is registered before the region exists, so it is expected to be added when
            // the region is created.
            regionManager.RegisterViewWithRegion("LeftRegion", typeof(TasksView));
            // DockPanel has no mapping of its own, so the adapter registered for Panel is expected
            // to make this region.
            var region = regionManager.CreateRegion(panel, "LeftRegion");
            // Modules load on a thread of their own.
            Task.Run(() => regionManager.RegisterViewWithRegion("LeftRegion", typeof(TaskItemView))).Wait();

            // TasksView comes from the registration made before the region existed, and
            // TaskItemView from the worker thread. Both are expected to appear in that order, and
            // both must have been built in the panel's context rather than the worker's.
            Assert.Same(region, regionManager.Regions["LeftRegion"]);
            Assert.Equal(new[] { typeof(TasksView), typeof(TaskItemView) }, panel.Children.Select(view => view.GetType()));
            Assert.All(panel.Children, view => Assert.Same(panel.Context, ((TasksView)view).CreatedIn));
        }
    }
}
