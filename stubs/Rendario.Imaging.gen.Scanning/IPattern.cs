// Stands in for IPattern of the imaging library's Rendario.Imaging.gen.Scanning type library, which no part holds: declaration only, written from its callers in the parts.
namespace Rendario.Imaging.gen.Scanning
{
    public interface IPattern
    {
    }
}
