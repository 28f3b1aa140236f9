using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Modularity;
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
            var command = new DelegateCommand(() => runs++, () => allowed);
            command.CanExecuteChanged += (s, e) => changes++;

            Assert.False(((ICommand)command).CanExecute(null));
            allowed = true;
            command.RaiseCanExecuteChanged();
            Assert.Equal(1, changes);
            Assert.True(((ICommand)command).CanExecute(null));
            ((ICommand)command).Execute(null);
            Assert.Equal(1, runs);
        }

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
            container.RegisterInstance(log);
            var catalog = new ModuleCatalog()
                .AddModule(typeof(Atlas), InitializationMode.OnDemand, nameof(Infrastructure), nameof(General))
                .AddModule(typeof(General), InitializationMode.OnDemand, nameof(Infrastructure))
                .AddModule(typeof(Infrastructure));
            var manager = new ModuleManager(new ModuleInitializer(new UnityServiceLocator(container)), catalog);

            manager.Run();
            Assert.Equal(new[] { nameof(Infrastructure) }, log);
            manager.LoadModule(nameof(Atlas));
            manager.LoadModule(nameof(General));
            Assert.Equal(new[] { nameof(Infrastructure), nameof(General), nameof(Atlas) }, log);
            Assert.Throws<InvalidOperationException>(() => manager.LoadModule("Missing"));
        }

        [Fact]
        public void InteractionRequestReachesItsHandlerAndCallback()
        {
            var request = new InteractionRequest<Confirmation>();
            request.Raised += (s, e) =>
            {
                ((Confirmation)e.Context).Confirmed = true;
                e.Callback();
            };
            var confirmation = new Confirmation { Title = "Reset" };
            Confirmation answered = null;

            request.Raise(confirmation, c => answered = c);

            Assert.Same(confirmation, answered);
            Assert.True(answered.Confirmed);
        }
    }
}
