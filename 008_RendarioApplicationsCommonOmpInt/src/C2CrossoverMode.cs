/*
 * Three crossover modes; CrossoverParallel, the first member, is the default value.
 */
namespace Rendario.Applications.Common.Omp.Interface
{
    public enum C2CrossoverMode
    {
        CrossoverParallel,
        Ii1,
        Crossover,
    }
}
