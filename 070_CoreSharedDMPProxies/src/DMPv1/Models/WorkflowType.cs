/*
 * Workflow kinds with display text in Description attributes; Free is the default zero value.
 */
using System.ComponentModel;

namespace Core.Shared.DMPProxies.DMPv1.Models
{
    public enum WorkflowType
    {
        [Description("Free")] Free,
        [Description("Single particle analysis")]
        SingleParticleAnalysis
    }
}
