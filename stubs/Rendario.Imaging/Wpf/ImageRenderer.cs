// Stand-in for ImageRenderer of the outside imaging library's WPF layer: the renderer contract that image display controls extend; no member of it is called.
namespace Rendario.Imaging.Wpf
{
    public interface ImageRenderer
    {
    }
}
