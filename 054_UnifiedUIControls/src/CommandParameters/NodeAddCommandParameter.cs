/*
 * Bundles a workflow control, a node and an index into one command parameter object.
 */
using UnifiedUI.Models;

namespace UnifiedUI.Controls.CommandParameters
{
    public class NodeAddCommandParameter
    {

        public WorkflowControl WorkflowControl { get; set; }

        public Node Node { get; set; }

        public int NodeIndex { get; set; }
    }
}
