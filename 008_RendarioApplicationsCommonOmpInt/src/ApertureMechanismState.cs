/*
 * The states an aperture mechanism takes, two of them moves in progress.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ApertureMechanismState
    {
        Retracted,
        Inserted,
        Disabled,
        Enabling,
        Moving,
    }
}
