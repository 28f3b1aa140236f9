namespace Core.Shared.DMPProxies.DMPv1.Models
{
    /// <summary>
    /// Step with its workflow status and kind.
    /// </summary>
    public class StepModel : EntityBaseModel
    {
        /// <summary>
        /// The status of the step: Not started, In Progress, Warning, Completed or Suspended. Set the rules for transitions between these states.
        /// </summary>
        public Status Status { get; set; }
        /// <summary>
        /// The type of the step to create or update: Default step, Device or instrument, Application, Service or Module,  Data, or Sample.
        /// </summary>
        public StepType Type { get; set; }
    }
}
