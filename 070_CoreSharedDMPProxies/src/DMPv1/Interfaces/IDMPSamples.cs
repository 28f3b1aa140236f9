using Core.Shared.DMPProxies.DMPv1.Models;

namespace Core.Shared.DMPProxies.DMPv1.Interfaces
{
    /// <summary>
    /// Read access to samples.
    /// </summary>
    public interface IDMPSamples : IDMPEntity<SampleModel>
    {
    }
}
