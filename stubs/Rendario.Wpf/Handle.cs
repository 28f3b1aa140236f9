// Stand-in for Rendario.Wpf.DisplayControls.EditableGraphics.Handle of the host's WPF library: a
// resize handle at one corner of a selected graphic (0 top left, then clockwise).
namespace Rendario.Wpf.DisplayControls.EditableGraphics
{
    public class Handle
    {
        public Handle(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
