/*
 * CMOS protector states; CmosConnected is the only member and the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CmosProtectorState
    {
        CmosConnected,
    }
}
