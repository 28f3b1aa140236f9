// Stand-in for GroupNode of the outside HelixToolkit 3D library: a scene node that holds child nodes.
using System.Collections.Generic;

namespace HelixToolkit.SharpDX.Core.Model.Scene
{
    public class GroupNode : SceneNode
    {
        private readonly List<SceneNode> items = new List<SceneNode>();

        public IReadOnlyList<SceneNode> Items => items;

        /// <summary>Adds the node unless it already has a parent; true when it was added.</summary>
        public bool AddChildNode(SceneNode node)
        {
            if (node == null || node.Parent != null)
                return false;
            node.Parent = this;
            items.Add(node);
            return true;
        }
    }
}
