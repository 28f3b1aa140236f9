/*
 * Flashing choices: the members of FegFlashingType plus Random, which is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum FegFlashingConfigType
    {
        Random,
        None,
        HighTemp,
        LowTemp,
        Both,
    }
}
