// Stand-in for MaterialCore of the outside HelixToolkit 3D library: the base of the materials a mesh is drawn with.
namespace HelixToolkit.SharpDX.Core.Model
{
    public abstract class MaterialCore
    {
    }
}
