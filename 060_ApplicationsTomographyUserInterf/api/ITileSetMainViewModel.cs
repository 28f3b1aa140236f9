// Added: the tile set screen's view model as its views take it, written from their callers.
namespace Applications.Tomography.UserInterfaceWpf.ViewModels.TileSet
{
    public interface ITileSetMainViewModel
    {
    }
}
