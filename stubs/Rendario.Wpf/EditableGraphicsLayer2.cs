// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.EditableGraphicsLayer2 of the host's WPF
// library: a layer control whose content is the canvas of its graphics, edited with its selected tool.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rendario.Wpf.DisplayControls.Displays;
using Rendario.Wpf.DisplayControls.Layers;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public class EditableGraphicsLayer2 : Layer, IEditableGraphicsLayer
    {
        private readonly Canvas graphicsCanvas = new Canvas();

        public EditableGraphicsLayer2(CoordinatePlane horizontalPlane, CoordinatePlane verticalPlane)
        {
            HorizontalPlane = horizontalPlane;
            VerticalPlane = verticalPlane;
            Content = graphicsCanvas;
        }

        public CoordinatePlane HorizontalPlane { get; private set; }

        public CoordinatePlane VerticalPlane { get; private set; }

        public Tool SelectedTool { get; set; }

        public IEnumerable<Graphic> Graphics
        {
            get { return graphicsCanvas.Children.OfType<Graphic>(); }
        }

        public UIElement LayerControl
        {
            get { return this; }
        }
    }
}
