namespace Core.Shared.DMPProxies.DMPv1.Models
{
    /// <summary>
    /// Workflow with its analysis type.
    /// </summary>
    public class WorkflowModel : EntityBaseModel
    {
        /// <summary>
        /// The type of the workflow to create or update, from the list of the following workflows: Free workflow, Single particle analysis.
        /// </summary>
        public WorkflowType Type { get; set; }
    }
}
