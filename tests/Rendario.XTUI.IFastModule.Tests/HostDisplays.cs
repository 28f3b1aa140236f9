/*
 * Builds a display area of four image displays for the IFast module tests and makes it reachable
 * through the global service locator: the constructor registers the instance in a new Unity
 * container and points CommonServiceLocator at that container. Each new instance replaces the
 * process-wide locator, so the test classes that build one share one xUnit collection and never
 * run at the same time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
using Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers;
using Rendario.Wpf.Collections;

namespace Rendario.XTUI.IFastModule.Tests
{
    /// <summary>The host's display area with four quads, set as the current service locator over a container.</summary>
    internal sealed class HostDisplays : IDisplayAreaViewModel
    {
        public HostDisplays()
        {
            // The tests use quads 0 to 3, so exactly four displays are made; index 4 is out of
            // range on purpose in the manual-match tests.
            for (int i = 0; i < 4; i++)
            {
                Displays.Add(new ImageDisplay());
            }
            // Display 0 starts selected, which is where a session lands when no quad has been
            // chosen.
            Displays.SelectedItem = Displays[0];
            Container = new UnityContainer();
            // Code that resolves IDisplayAreaViewModel through the locator gets this very
            // instance, so tests can inspect what it changed.
            Container.RegisterInstance<IDisplayAreaViewModel>(this);
            var locator = new UnityServiceLocator(Container);
            // The provider is global, not per test: whichever HostDisplays was built last answers
            // every lookup.
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => locator);
        }

        public IUnityContainer Container { get; }

        /// <summary>
        /// A keyed list whose SelectedItem the services and view models change, and which the tests
        /// read back.
        /// </summary>
        public INotifyingSelectableKeyedList<IImageDisplayViewModel, string> Displays { get; } = new NotifyingSelectableKeyedList<IImageDisplayViewModel, string>();

        internal sealed class ImageDisplay : IImageDisplayViewModel
        {
            /// <summary>
            /// Backing field so that setting the property can raise PropertyChanged.
            /// </summary>
            private ILayerViewModel exclusiveInputLayer;

            public event PropertyChangedEventHandler PropertyChanged;

            public IList<ILayerViewModel> Layers { get; } = new List<ILayerViewModel>();

            public ILayerViewModel ExclusiveInputLayer
            {
                get { return exclusiveInputLayer; }
                set
                {
                    exclusiveInputLayer = value;
                    // Raised on every set, even when the value is unchanged; the manual-match
                    // tests count one CanExecuteChanged per set.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ExclusiveInputLayer)));
                }
            }
        }
    }
}
