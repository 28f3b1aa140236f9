// Stands in for GridNodeCollection of the outside image-analysis library (Rendario.Imaging.RIA): the grid nodes found, by index.
using System.Collections.Generic;

namespace Rendario.Imaging.RIA
{
    public class GridNodeCollection
    {
        private readonly List<GridNode> nodes;

        public GridNodeCollection(IEnumerable<GridNode> nodes)
        {
            this.nodes = new List<GridNode>(nodes);
        }

        public int Count => nodes.Count;

        public GridNode Item(int index) => nodes[index];
    }
}
