/*
 * Camera acquisition states: active, idle or busy; Active is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CameraAcquisitionState
    {
        Active,
        Idle,
        Busy,
    }
}
