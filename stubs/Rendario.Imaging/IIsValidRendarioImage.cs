// Stand-in for IIsValidRendarioImage of the outside Rendario imaging library: marks an image whose pixels and metadata came from the microscope intact.
namespace Rendario.Imaging
{
    public interface IIsValidRendarioImage
    {
        bool IsValidRendarioImage { get; set; }
    }
}
