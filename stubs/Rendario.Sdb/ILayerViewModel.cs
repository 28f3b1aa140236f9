// Stand-in for Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers.ILayerViewModel of the host's
// shell: a layer of an image display.
namespace Rendario.Sdb.ShellInterfaces.ViewModels.Displays.Layers
{
    public interface ILayerViewModel
    {
    }
}
