/*
 * Experiment entity that adds nothing to the base entity fields.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class ExperimentModel : EntityBaseModel
    {
    }
}
