/*
 * Kinds of aperture mechanism; Motorized, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum ApertureMechanismType
    {
        Motorized,
        Fixed,
        Pla,
    }
}
