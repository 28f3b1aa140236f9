/*
 * Stage piezo configurations; Unknown is the only member and the default.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum CompuStagePiezoConfiguration
    {
        Unknown,
    }
}
