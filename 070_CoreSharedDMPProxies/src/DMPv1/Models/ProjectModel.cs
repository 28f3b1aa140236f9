/*
 * Project entity that adds nothing to the base entity fields.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public class ProjectModel : EntityBaseModel
    {
    }
}
