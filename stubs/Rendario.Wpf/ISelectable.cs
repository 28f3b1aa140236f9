// Stand-in for Rendario.Wpf.Collections.ISelectable of the host's WPF library: an item that can be
// selected.
namespace Rendario.Wpf.Collections
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
