/*
 * Dataset model that also carries the identifier of its step.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class DatasetWithParentModel : DatasetModel
    {
        public string StepId { get; set; }
    }
}
