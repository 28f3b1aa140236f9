/*
 * Each node is a dictionary from keys to child nodes, and also holds one value.
 */
using System.Collections.Generic;

namespace Rendario.Applications.Common.Types
{
    public class TreeNode<TK, TV>:Dictionary<TK, TreeNode<TK,TV>>
    {
        public TV Value { get; set; }

        public TreeNode():base()
        {
            //nothing to do
        }

    }
    
}
