/*
 * Names the aperture mechanisms; Obj and Sa are aliases holding the same values as OBJ and SA.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ApertureMechanismId
    {
        C1,
        C2,
        C3,
        OBJ,
        SA,
        Obj = OBJ,
        Sa = SA,
    }
}
