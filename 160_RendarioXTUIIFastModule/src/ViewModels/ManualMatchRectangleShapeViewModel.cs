/*
 * Subclasses the rectangle shape view model without adding state or behavior, so every inherited
 * member stays unchanged; its public parameterless constructor lets callers create it directly.
 */
using Rendario.Wpf.DisplayControls.EditableGraphics;
using Rendario.Wpf.DisplayControls.ViewModels.Displays;
using Rendario.Wpf.DisplayControls.Displays;
using Rendario.Wpf.Math;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics.Shapes;

namespace Rendario.XTUI.IFastModule.ViewModels
{
    public class ManualMatchRectangleShapeViewModel : RectangleShapeViewModel
    {

        #region Constructor

        public ManualMatchRectangleShapeViewModel() { }
        #endregion

    }
}
