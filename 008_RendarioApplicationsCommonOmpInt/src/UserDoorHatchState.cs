/*
 * Door hatch states zero to three, including the Opening and Closing transitions.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum UserDoorHatchState
    {
        Open,
        Opening,
        Closing,
        Closed,
    }
}
