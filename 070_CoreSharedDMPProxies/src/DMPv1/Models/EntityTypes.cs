/*
 * Entity kinds with fixed numeric values, so the numbers stay stable when stored or sent as
 * integers.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public enum EntityTypes
    {
        Unknown = 0,
        Project = 1,
        Experiment = 2,
        Workflow = 3,
        Step = 4,
        Dataset = 5,
        File = 6,
        Note = 7,
        Annotation = 8,
        Sample = 9,
        Grid= 10,
        Thumbnail = 11,
        Property = 12,
        Activity = 13,
    }
}
