/*
 * Builds the view for the shape-editing layer. It binds to the layer view model, applies a shared
 * style, makes sure an enabled pointer tool is selected, and places the base content and a message
 * text block together in one Grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Rendario.Sdb.ShellInterfaces.ViewModels.Displays;
using Rendario.Wpf.DisplayControls.EditableGraphics;
using Rendario.Wpf.DisplayControls.Displays;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics;

namespace Rendario.XTUI.IFastModule.Views
{
    using ViewModels;

    class ManualMatchLayer : EditableGraphicsLayer2
    {
        public ManualMatchLayer(ManualMatchLayerViewModel viewModel)
            : base(CoordinatePlane.ResolutionUnit, CoordinatePlane.ResolutionUnit)
        {
            BindTo<IImageDisplayViewModel>(viewModel);
            Style = (Style)FindResource("LayerStyle");
            LayerName = "ManualMatchLayer";
            InitContent();
        }

        private void InitContent()
        {
            // InitGraphics must run first because it takes the existing Content out before the
            // grid replaces it.
            var graphics = InitGraphics();
            var message = InitMessage();
            var grid = new Grid();
            // A Grid draws later children on top, so the graphics sit over the message.
            grid.Children.Add(message);
            grid.Children.Add(graphics);
            Content = grid;
        }

        private UIElement InitGraphics()
        {
            if (SelectedTool == null || !SelectedTool.IsEnabled)
            {
                var toolPointer = new ManualMatchToolPointer();
                toolPointer.HandleInViewModel<IImageDisplayViewModel>();
                SelectedTool = toolPointer;
            }
            var oldContent = (UIElement)Content;
            // Clearing Content detaches the old element so the grid can take it as a child.
            Content = null;
            return oldContent;
        }

        private static TextBlock InitMessage()
        {
            var message = new TextBlock();
            message.TextAlignment = TextAlignment.Center;
            message.TextWrapping = TextWrapping.Wrap;
            // The binding has no explicit source, so it resolves Message against the inherited
            // DataContext.
            message.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Message"));
            return message;
        }
    }
}
