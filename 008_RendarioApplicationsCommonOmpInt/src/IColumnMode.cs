/*
 * Reports the column's mode as read-only parts: operating mode, objective lens, probe, projector,
 * illumination mode and sub-mode, and an Eftem flag.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The operating mode of the column.
    /// </summary>
    public interface IColumnMode
    {
        ColumnOperatingMode ColumnOperatingMode { get; }
        ObjectiveLensMode ObjectiveLensMode { get; }
        ProbeMode ProbeMode { get; }
        ProjectorMode ProjectorMode { get; }
        IlluminationProbeSubMode IlluminationProbeSubMode { get; }
        Rendario.SharedObjects.IlluminationMode IlluminationMode { get; }
        bool Eftem { get; }
    }
}
