using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.Models
{
    /// <summary>
    /// The stage position that an image was taken at, as its views show it.
    /// </summary>
    public interface IStagePositionDataModel : IDisposable
    {
        /// <summary>
        /// Where the stage stands now on the image, in image pixels; null when the image holds no pixel size or stage
        /// position, or there is no instrument.
        /// </summary>
        System.Windows.Point? ActualStagePosition { get; }
    }
}
