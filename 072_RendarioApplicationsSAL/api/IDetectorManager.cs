// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by DetectorManagerBase.</summary>
    public interface IDetectorManager
    {
        Detector GetAttachedDetector(BeamType beam);
        void SetDetector(BeamType beam, Detector detector);
        void SetDetector(BeamType beam, Detector detector, int quadIndex);
    }
}
