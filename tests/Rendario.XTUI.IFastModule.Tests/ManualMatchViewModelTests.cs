/*
 * Tests the manual-match session of ManualMatchViewModel against a HostDisplays area: a session
 * begun with shapes takes over one quad's input through a layer, and ending it gives the shapes
 * back and clears the layer. Each test builds a fresh HostDisplays first, which resets the global
 * service locator, and the tests expect the view model to reach the displays through that locator.
 */
using System;
using System.Linq;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
using Rendario.XTUI.IFastModule.ViewModels;
using Xunit;

namespace Rendario.XTUI.IFastModule.Tests
{
    /// <summary>
    /// Shares a collection with the other tests that replace the global service locator, so xUnit
    /// runs them one after another.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ManualMatchViewModelTests
    {
        [Fact]
        public void ViewModelRegisteredInTheLocatorsContainerIsResolvedByTheLocator()
        {
            // Built only for its side effect of setting the locator; the instance itself is not
            // needed.
            new HostDisplays();
            var viewModel = new ManualMatchViewModel();

            // The locator hands out the Unity container itself, so an instance registered there is
            // what a later GetInstance call returns.
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterInstance(viewModel);

            Assert.Same(viewModel, ServiceLocator.Current.GetInstance<ManualMatchViewModel>());
        }

        [Fact]
        public void SessionPutsTheShapesOnTheChosenQuadAndEndGivesThemBack()
        {
            var host = new HostDisplays();
            var viewModel = new ManualMatchViewModel();
            ShapeViewModel[] shapes = { new RectangleShapeViewModel(), new RectangleShapeViewModel() };
            var quad = host.Displays[2];

            // Quad 2 is chosen before the session; the selection is checked only after
            // ShapesBegin.
            viewModel.SetDisplayQuad(2);
            viewModel.ShapesBegin(shapes, "Place regions of interest");

            Assert.Same(quad, host.Displays.SelectedItem);
            Assert.Same(viewModel.Layer, quad.ExclusiveInputLayer);
            Assert.Contains(viewModel.Layer, quad.Layers);
            Assert.Equal(shapes, viewModel.Layer.Graphics.ToArray());
            Assert.Equal("Place regions of interest", viewModel.Layer.Message);
            // While a session is open, both the command and a direct second ShapesBegin refuse to
            // start another one.
            Assert.False(viewModel.ShapesBeginCommand.CanExecute(null));
            Assert.Throws<InvalidOperationException>(() => viewModel.ShapesBegin(shapes, null));

            // End returns the very array that was passed in, not a copy, and removes the layer
            // from the quad.
            Assert.Same(shapes, viewModel.ShapesEnd());
            Assert.DoesNotContain(viewModel.Layer, quad.Layers);
            Assert.Empty(viewModel.Layer.Graphics);
            Assert.Null(viewModel.Layer.Message);
            // A second end without a session in between throws rather than returning nothing.
            Assert.Throws<InvalidOperationException>(() => viewModel.ShapesEnd());
        }

        [Fact]
        public void QuadOutsideZeroToThreeKeepsTheCurrentDisplay()
        {
            var host = new HostDisplays();
            var viewModel = new ManualMatchViewModel();

            viewModel.SetDisplayQuad(1);
            // 4 is past the last quad (0 to 3), so the earlier choice of quad 1 must survive.
            viewModel.SetDisplayQuad(4);
            viewModel.ShapesBegin(new ShapeViewModel[0], null);

            Assert.Same(host.Displays[1], host.Displays.SelectedItem);
        }

        [Fact]
        public void BeginWaitsWhileAnotherLayerHoldsTheDisplaysInput()
        {
            var host = new HostDisplays();
            var viewModel = new ManualMatchViewModel();
            int changes = 0;
            viewModel.ShapesBeginCommand.CanExecuteChanged += (s, e) => changes++;

            // Setting an exclusive input layer on the selected display makes it busy; the counter
            // checks that the command hears this exactly once.
            host.Displays[0].ExclusiveInputLayer = new Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.EditableGraphicsLayerViewModel();

            Assert.Equal(1, changes);
            Assert.False(viewModel.CanShapesBegin);
            Assert.Throws<InvalidOperationException>(() => viewModel.ShapesBegin(new ShapeViewModel[0], null));
            // Begin data without a shape builder is rejected when it is made, not when the command
            // runs.
            Assert.Throws<ArgumentNullException>(() => new ManualMatchViewModel.ShapesBeginData(null, null));
        }

        [Fact]
        public void BeginCommandBuildsTheShapesOnlyWhenItRuns()
        {
            new HostDisplays();
            var viewModel = new ManualMatchViewModel();
            var shapes = new ShapeViewModel[] { new PointShapeViewModel() };
            int built = 0;
            // The builder counts its calls so the test can tell when the shapes are made.
            var begin = new ManualMatchViewModel.ShapesBeginData(() => { built++; return shapes; }, "Place point");
            var end = new ManualMatchViewModel.ShapesEndData();

            // CanExecute looks at the data but must not call the builder.
            Assert.True(viewModel.ShapesBeginCommand.CanExecute(begin));
            Assert.Equal(0, built);
            viewModel.ShapesBeginCommand.Execute(begin);
            viewModel.ShapesEndCommand.Execute(end);

            Assert.Equal(1, built);
            // The end data object is filled in by the command with the shapes that the session
            // held.
            Assert.Same(shapes, end.Shapes);
        }

        [Fact]
        public void A_second_session_begins_on_the_display_of_an_ended_one()
        {
            var host = new HostDisplays();
            var viewModel = new ManualMatchViewModel();
            // A whole session on the default display 0; after it ends, that display must not stay
            // blocked.
            viewModel.ShapesBegin(new ShapeViewModel[0], null);
            viewModel.ShapesEnd();

            viewModel.ShapesBegin(new ShapeViewModel[0], null);

            Assert.Same(viewModel.Layer, host.Displays[0].ExclusiveInputLayer);
        }
    }
}
