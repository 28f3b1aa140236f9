/*
 * Backs a display layer that shows a set of editable shapes plus a text message. Assigning Shapes
 * replaces the layer's inherited Graphics collection, and the constructor turns off undo/redo,
 * copy, paste and removal.
 */
using System.Collections.Generic;

using Rendario.Wpf.DisplayControls.ViewModels.Displays.Layers.EditableGraphics.Graphics;
using Rendario.Wpf.Collections;
using Rendario.Sdb.ViewModels.Displays.Layers;
using Rendario.Sdb.ViewModels.Displays.Layers.EditableGraphics;
using System.Runtime.CompilerServices;

namespace Rendario.XTUI.IFastModule.ViewModels
{
    class ManualMatchLayerViewModel : EditableGraphicsLayerViewModel
    {
        private IEnumerable<ShapeViewModel> shapes;

        private string message;

        public ManualMatchLayerViewModel()
        {
            UndoRedoEnabled = false;
			CanCopy = false;
			CanPaste = false;
			CanRemove = false;
        }

        public IEnumerable<ShapeViewModel> Shapes
        {
            get { return shapes; }
            set
            {
                // Graphics is rebuilt only when SetPropertyValue reports a change; setting null
                // just empties it, which is what ManualMatchViewModel.ShapesEnd does.
                if (SetPropertyValue(() => Shapes, ref shapes, value))
                {
                    Graphics.Clear();
                    if (shapes != null)
                    {
                        Graphics.Add(shapes);
                    }
                }
            }
        }

        public string Message
        {
            get { return message; }
            set { SetPropertyValue(() => Message, ref message, value); }
        }
    }
}
