/*
 * Camera models of this detector family; BioQuantumK3 is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum BioQuantumCameraDetectorType
    {
        BioQuantumK3,
        BioQuantumK2,
    }
}
