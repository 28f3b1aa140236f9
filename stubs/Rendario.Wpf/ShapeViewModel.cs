// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics.ShapeViewModel
// of the host's WPF library: a shape graphic with a text placed beside it. The placements are kept
// in a property store, so the view model loads where the WPF drawing assembly doesn't (Mono).
using System.Collections.Generic;
using System.Windows.Media;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics
{
    public abstract class ShapeViewModel : GraphicViewModel
    {
        private readonly Dictionary<string, object> textPlacements = new Dictionary<string, object>();
        private string text;

        public string Text
        {
            get { return text; }
            set { SetPropertyValue(() => Text, ref text, value); }
        }

        public AlignmentX TextPlacementX
        {
            get { return GetPlacement<AlignmentX>(nameof(TextPlacementX)); }
            set { textPlacements[nameof(TextPlacementX)] = value; }
        }

        public AlignmentY TextPlacementY
        {
            get { return GetPlacement<AlignmentY>(nameof(TextPlacementY)); }
            set { textPlacements[nameof(TextPlacementY)] = value; }
        }

        public AlignmentX TextPlacementAlignmentX
        {
            get { return GetPlacement<AlignmentX>(nameof(TextPlacementAlignmentX)); }
            set { textPlacements[nameof(TextPlacementAlignmentX)] = value; }
        }

        public AlignmentY TextPlacementAlignmentY
        {
            get { return GetPlacement<AlignmentY>(nameof(TextPlacementAlignmentY)); }
            set { textPlacements[nameof(TextPlacementAlignmentY)] = value; }
        }

        private T GetPlacement<T>(string name)
        {
            object value;
            return textPlacements.TryGetValue(name, out value) ? (T)value : default(T);
        }
    }
}
