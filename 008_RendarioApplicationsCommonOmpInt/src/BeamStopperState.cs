/*
 * The two positions of a beam stopper; Retracted is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum BeamStopperState
    {
        Retracted,
        Inserted,
    }
}
