// Stand-in for Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics.GraphicViewModel
// of the host's WPF library: a selectable graphic on an editable layer, in a coordinate system.
using Rendario.Wpf.Collections;
using Rendario.Wpf.DisplayControls.ViewModels.Displays.CoordinateSystems;
using Rendario.Wpf.ViewModels;

namespace Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics
{
    public abstract class GraphicViewModel : ViewModel, ISelectable
    {
        private bool isSelected;
        private CoordinateSystemViewModel coordinateSystem;

        public bool IsSelected
        {
            get { return isSelected; }
            set { SetPropertyValue(() => IsSelected, ref isSelected, value); }
        }

        public CoordinateSystemViewModel CoordinateSystem
        {
            get { return coordinateSystem; }
            set { SetPropertyValue(() => CoordinateSystem, ref coordinateSystem, value); }
        }
    }
}
