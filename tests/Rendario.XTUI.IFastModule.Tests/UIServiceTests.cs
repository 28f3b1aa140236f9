/*
 * Tests the XTUI services that reach the host's displays through the global service locator set by
 * HostDisplays. Each test builds a fresh host, arranges its displays or container, then creates
 * the service and checks the displays or a registered screen for the effect.
 */
using Microsoft.Practices.Unity;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes;
using Rendario.XTUI.Infrastructure.Interface.Applications;
using Xunit;

namespace Rendario.XTUI.IFastModule.Tests
{
    /// <summary>
    /// Shares a collection with the other tests that replace the global service locator, so they do
    /// not run at the same time.
    /// </summary>
    [Collection("ServiceLocator")]
    public class UIServiceTests
    {
        [Fact]
        public void QuadServiceSelectsTheDisplayAtTheIndex()
        {
            var host = new HostDisplays();

            // The service is given no reference to the host; the test expects it to find the
            // display area through the locator.
            new XtQuadUIService().SetQuad(3);

            Assert.Same(host.Displays[3], host.Displays.SelectedItem);
        }

        [Fact]
        public void PatterningServiceCountsAndSelectsTheGraphicsOfTheSelectedDisplay()
        {
            var host = new HostDisplays();
            var layer = new EditableGraphicsLayerViewModel();
            var first = new PointShapeViewModel();
            // Only the second shape starts selected, so the assertion shows the service selected
            // the first one.
            var second = new RectangleShapeViewModel { IsSelected = true };
            layer.Graphics.Add(first);
            layer.Graphics.Add(second);
            // Display 1 is selected and holds the layer, so both calls must work on the selected
            // display rather than display 0.
            host.Displays.SelectedItem = host.Displays[1];
            host.Displays[1].Layers.Add(layer);
            var service = new PatterningUIService();

            service.SelectAllPatterns();

            // Both graphics of the one layer are counted.
            Assert.Equal(2, service.GetGraphicsCount());
            Assert.True(first.IsSelected && second.IsSelected);
        }

        [Fact]
        public void EasyLiftServiceHandsOnToTheMicroscopeScreen()
        {
            var host = new HostDisplays();
            var screen = new MicroscopeScreen();
            // Registered before the service is created, in the same container the locator resolves
            // from.
            host.Container.RegisterInstance<IMicroscopeUI>(screen);
            var service = new EasyLiftUIService();

            Assert.True(service.IsAvailable());
            service.ShowEasyLiftUI();
            Assert.True(service.IsEasyLiftUIVisible());
            service.HideEasyLiftUI();
            Assert.False(service.IsEasyLiftUIVisible());
        }

        /// <summary>
        /// Keeps the overlay state in a property so the test can read what the service asked the
        /// screen to do.
        /// </summary>
        private sealed class MicroscopeScreen : IMicroscopeUI
        {
            public bool IsEasyLiftOverlayVisible { get; private set; }

            public void ShowEasyLiftOverlay()
            {
                IsEasyLiftOverlayVisible = true;
            }

            public void HideEasyLiftOverlay()
            {
                IsEasyLiftOverlayVisible = false;
            }
        }
    }
}
