using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// The stage position that an image was taken at, as its views show it.
    /// </summary>
    public interface IStagePositionDataModel : IDisposable
    {
    }
}
