/*
 * Toggle for an optional dataset-creation behaviour in dataset implementations.
 */
namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    public interface IDMPDatasetsAdvanced
    {
        bool SimulateAthenaDescriptionBehavior { get; set; }
    }
}
