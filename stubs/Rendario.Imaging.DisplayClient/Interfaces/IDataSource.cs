// Stands in for IDataSource of the image display library Rendario.Imaging.DisplayClient (a mixed-mode module that no part holds in full): a source of images for a display; its callers only name it.
namespace Rendario.Imaging.DisplayClient.Interfaces
{
    public interface IDataSource
    {
    }
}
