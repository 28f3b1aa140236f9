/*
 * Forced blank states; Off is the only member, so defaults mean Off.
 */
namespace Rendario.Applications.Common.Omp.Interface.Types
{
    public enum ForcedBlankState
    {
        Off,
    }
}
