/*
 * A settable holder for the column's operating state: operating mode, objective lens, probe,
 * projector, illumination mode and sub-mode, and an Eftem flag. It stores the values as given,
 * with no checks between them.
 */
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// The operating mode of the column.
    /// </summary>
    public class ColumnMode : IColumnMode
    {
        public ColumnOperatingMode ColumnOperatingMode { get; set; }
        public ObjectiveLensMode ObjectiveLensMode { get; set; }
        public ProbeMode ProbeMode { get; set; }
        public ProjectorMode ProjectorMode { get; set; }
        public IlluminationProbeSubMode IlluminationProbeSubMode { get; set; }
        public Rendario.SharedObjects.IlluminationMode IlluminationMode { get; set; }
        public bool Eftem { get; set; }
    }
}
