// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics.ShapeViewModel
// of the host's WPF library: a shape graphic with a text placed beside it.
using System.Windows.Media;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics
{
    public abstract class ShapeViewModel : GraphicViewModel
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { SetPropertyValue(() => Text, ref text, value); }
        }

        public AlignmentX TextPlacementX { get; set; }

        public AlignmentY TextPlacementY { get; set; }

        public AlignmentX TextPlacementAlignmentX { get; set; }

        public AlignmentY TextPlacementAlignmentY { get; set; }
    }
}
