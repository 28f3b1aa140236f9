// Stand-in for MeshNode of the outside HelixToolkit 3D library: a scene node that holds one mesh and its material.
namespace HelixToolkit.SharpDX.Core.Model.Scene
{
    public class MeshNode : SceneNode
    {
        public MeshGeometry3D Geometry { get; set; }

        public MaterialCore Material { get; set; }
    }
}
