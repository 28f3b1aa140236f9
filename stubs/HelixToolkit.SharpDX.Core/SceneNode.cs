// Stand-in for SceneNode of the outside HelixToolkit 3D library: a node of a scene graph, placed by its model matrix.
using global::SharpDX;

namespace HelixToolkit.SharpDX.Core.Model.Scene
{
    public abstract class SceneNode
    {
        public Matrix ModelMatrix { get; set; } = Matrix.Identity;

        public SceneNode Parent { get; internal set; }
    }
}
