/*
 * Lifecycle states of a job, with Unknown as the default value zero.
 */
namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public enum JobStatus
    {
        Unknown,
        Created,
        Running,
        Finished,
        Failed
    }
}
