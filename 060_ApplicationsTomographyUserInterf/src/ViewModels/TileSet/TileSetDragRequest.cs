/*
 * Holds a drag offset that is fixed at creation, plus a settable confirmation flag.
 */
using System.Windows;

namespace Applications.Tomography.UserInterfaceWpf.ViewModels.TileSet
{
    public class TileSetDragRequest
    {
        public Vector DragDelta { get; init; }

        public bool Confirmed { get; set; }
    }
}
