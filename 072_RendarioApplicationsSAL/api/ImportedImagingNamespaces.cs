// Namespaces of the outside image processing libraries that SAL's imaging files import and take no type from;
// declaring them lets those using lines stand.
namespace Common.ImageProcessing
{
}

namespace Rendario.Common.Imaging.Interfaces
{
}

namespace Rendario.ImageProcessing.Interface.Raw.Types.ContrastBrightness
{
}
