/*
 * Handles mouse presses for a manual-match tool. A press on empty layer space moves the layer's
 * single manual-match position graphic to the pointer. A press on a graphic falls through to the
 * base ToolPointer. FindGraphic decides which case applies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Rendario.XTUI.IFastModule.Views;

namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public class ManualMatchToolPointer : ToolPointer
    {
        public ManualMatchToolPointer() : base(null) { }

        public override void OnMouseDown(IEditableGraphicsLayer layer, MouseButtonEventArgs e)
        {
            Graphic graphic;
            // Both must be null, so this runs only when the press did not originate on a Graphic;
            // an unselected graphic gives a null handle but still goes to the base.
            if (FindGraphic(layer, e, out graphic) is null && graphic is null)
            {
                MoveManualMatchGraphicPositionOnMouseDown(layer, e);
            }
            else
            {
                base.OnMouseDown(layer, e);
            }
        }

        private void MoveManualMatchGraphicPositionOnMouseDown(IEditableGraphicsLayer layer, MouseButtonEventArgs e)
        {
            IList<ManualMatchGraphicPosition> result = new List<ManualMatchGraphicPosition>();
            foreach (Graphic graphic in layer.Graphics)
            {
                if (graphic is ManualMatchGraphicPosition)
                {
                    result.Add(graphic as ManualMatchGraphicPosition);
                }
            }

            // With zero or several position graphics, nothing moves.
            if (result.Count == 1)
            {
                ManualMatchGraphicPosition manualMatchGraphicPosition = result[0] as ManualMatchGraphicPosition;
                if (!manualMatchGraphicPosition.IsSelected)
                {
                    // Selecting it puts it in the list below, so any other selected graphics move
                    // by the same delta.
                    manualMatchGraphicPosition.IsSelected = true;
                }
                if (manualMatchGraphicPosition != default(ManualMatchGraphicPosition))
                {
                    List<Graphic> selectedGraphicList = layer.Graphics.Where(graphic => graphic.IsSelected).ToList();
                    Point newPosition = e.GetPosition(layer.LayerControl);
                    Point oldPosition = manualMatchGraphicPosition.DisplayLocation;
                    // For example, a graphic at (10,10) and a click at (25,40) give a delta of
                    // (15,30), which brings the graphic's display location onto the click.
                    Vector delta = newPosition - oldPosition;
                    OnGraphicsMove(layer, selectedGraphicList, delta);
                }
            }
        }

        private static Handle FindGraphic(IEditableGraphicsLayer layer, MouseEventArgs args, out Graphic foundGraphic)
        {
            foundGraphic = args.OriginalSource as Graphic;
            if (null != foundGraphic)
            {
                Point mousePosition = args.GetPosition(layer.LayerControl);

                // Only a selected graphic offers handles; an unselected one returns null even
                // though foundGraphic stays set.
                if (foundGraphic.IsSelected)
                {
                    return foundGraphic.GetHandle(mousePosition);
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

    }
}
