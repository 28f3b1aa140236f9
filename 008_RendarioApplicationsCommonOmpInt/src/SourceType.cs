/*
 * Aliases share FieldEmissionGun's value one, so ColdFieldEmissionGun follows as two.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum SourceType
    {
        Thermionic,
        FieldEmissionGun,
        FEG = FieldEmissionGun,
        FieldEmission = FieldEmissionGun,
        ColdFieldEmissionGun,
    }
}
